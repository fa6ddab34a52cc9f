// Stand-in for the app store's billing service (not the service): every purchase answers
// unpaid. Only a test's own call can make it answer paid.
using System;

public static class Store {

	internal static bool paid;

	/// <summary>Asks the store to buy a product; the answer says whether it is paid.</summary>
	public static void Buy(string product, Action<bool> answer){
		Console.WriteLine("[store] " + product + (paid ? ": paid" : ": not paid"));
		answer(paid);
	}
}
