// Stand-in for the Android billing plugin (not rebuilt). The store connects on the next frame, and
// every purchase answers unpaid: nothing is owned unless a test's own call adds it to the inventory.
using System.Collections.Generic;
using UnityEngine;

public class AndroidInventory
{
	readonly HashSet<string> owned = new HashSet<string>();
	public bool IsProductPurchased(string sku) => owned.Contains(sku);
	/// <summary>For a test only: puts a product in the inventory.</summary>
	public void Add(string sku) => owned.Add(sku);
	internal bool Remove(string sku) => owned.Remove(sku);
}

public class AndroidInAppPurchaseManager
{
	public static AndroidInAppPurchaseManager Instance { get; internal set; } = new AndroidInAppPurchaseManager();
	public static AndroidInAppPurchaseManager Client => Instance;
	public AndroidInventory Inventory { get; } = new AndroidInventory();

	public void Purchase(string sku) => Debug.Log("Billing: " + sku + " not paid");
}

public static class GPaymnetManagerExample
{
	public static bool isInited;

	public static void init()
	{
		Engine.NextFrame(() =>
		{
			isInited = true;
			Debug.Log("Billing: store connected");
		});
	}

	public static void consume(string sku)
	{
		if (AndroidInAppPurchaseManager.Client.Inventory.Remove(sku)) Debug.Log("Billing: " + sku + " consumed");
		else Debug.Log("Billing: " + sku + " not owned");
	}

	internal static void Reset()
	{
		isInited = false;
		AndroidInAppPurchaseManager.Instance = new AndroidInAppPurchaseManager();
	}
}
