/*
 * Walks APvDZ_Purchase through init and purchases against Billing, whose answers arrive only when
 * Engine.Frame runs. A second Init while waiting gives INITIALIZING, and after one frame gives
 * WAS_INIT. The answers list records each answer in order, with only the SECRET3 buy, made while
 * Billing.paid is set, coming back paid as item 10.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PurchaseTests
{
	[Fact]
	public void PurchasesAreAnsweredByTheBillingServiceOnALaterFrame()
	{
		Engine.Clear();
		List<string> answers = new List<string>();
		AM_Purchase.DeferredResultDelegate2 answer = (bool result, int item) => answers.Add(result + " " + item);
		Assert.Equal(AM_INIT_ERROR.OK, APvDZ_Purchase.Init());
		Assert.Equal(AM_INIT_ERROR.INITIALIZING, APvDZ_Purchase.Init());
		APvDZ_Purchase.BuyItem(APvDZ_ITEM.UNLOCK, answer);
		Assert.Contains("APvDZ_Purchase Init result:True", Scene.Log(() => Engine.Frame(0.1f)));
		Assert.Equal(AM_INIT_ERROR.WAS_INIT, APvDZ_Purchase.Init());
		Assert.Equal(AM_BUY_ERROR.OK, APvDZ_Purchase.BuyItem((int)APvDZ_ITEM.UNLOCK, answer));
		APvDZ_Purchase.BuyItem(APvDZ_ITEM.DONATE3, answer);
		Assert.Equal(2, answers.Count);
		Engine.Frame(0.1f);
		Billing.paid = true;
		APvDZ_Purchase.BuyItem(APvDZ_ITEM.SECRET3, answer);
		Engine.Frame(0.1f);
		// Billing.paid is static, so it is reset for later tests.
		Billing.paid = false;
		Assert.Equal(new[] { "False -1", "False -1", "False -1", "True 10" }, answers);
		Assert.Equal(APvDZ_Platform.prefix + ".secret3", Billing.productId);
	}
}
