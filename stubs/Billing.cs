// A plain stand-in for the platform's billing service: each request is answered on a later frame
// through the engine's frame loop, as a store answers later. An init answers ready; a purchase
// answers unpaid unless a test's own call sets paid.
using System;
using UnityEngine;

public class Billing : MonoBehaviour
{
	public static bool		paid = false;
	public static string	productId;
	private Action			_answer;

	public static void Init(Action<bool> answer)
	{
		Ask(delegate { answer(true); });
	}

	public static void Buy(string productId, Action<bool> answer)
	{
		Billing.productId = productId;
		Ask(delegate { answer(paid); });
	}

	// An object made now runs from the next frame on.
	private static void Ask(Action answer)
	{
		new GameObject("Billing").AddComponent<Billing>()._answer = answer;
	}

	private void Update()
	{
		Destroy(gameObject);
		_answer();
	}
}
