/*
 * Holds a longitude and latitude pair as doubles.
 */
namespace FyberPlugin
{
    public class Location
    {
        public double Long { get; set; }

        public double Lat { get; set; }
    }
}
