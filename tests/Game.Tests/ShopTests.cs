/*
 * Checks the shop list built under Shop/waterfall and the effect of premium and in-app purchases
 * on the balance, the row texts and the buy buttons. Rows are found by their name text on every
 * access, so the helpers always read the current children after a refresh. Premium cash is added
 * through the UI writer. A frame is run before reading button interactability, and in-app
 * purchases succeed only while Store.AnswersPaid is set.
 */
using System.Collections.Generic;
using System.Linq;
using IdleCore;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Returns the waterfall's children in order, which is the order the list shows them.
    /// </summary>
    private static List<GameObject> Rows()
    {
        Transform waterfall = EngineHost.Find("Shop/waterfall").transform;
        return Enumerable.Range(0, waterfall.childCount).Select(i => waterfall.GetChild(i).gameObject).ToList();
    }

    private static string Text(GameObject row, string child) => row.transform.Find(child).GetComponent<TMP_Text>().text;

    /// <summary>
    /// Searches the rows again on each use, so the texts reflect the latest refresh.
    /// </summary>
    private static GameObject PocketBoosterRow => Rows().First(r => Text(r, "nameText") == "Pocket booster");

    [Fact]
    public void TheShopListsARowForEachEntryOnceAndTheBalance()
    {
        Play.Start();
        Play.Get<ShopVisualManager>("Shop").Refresh(DBs.UIVisuals.UIVisualInfos[0]);
        Play.Frames(1);

        List<GameObject> rows = Rows();
        Assert.Equal(new[] { "Daily gift", "Pocket booster", "Extra engineers", "Time skipper", "Stack of gems", "Clock accelerator",
            "Wallet of gems", "Backpack of gems", "Treasure chest of gems" }, rows.Select(r => Text(r, "nameText")));
        // Row 2 is Extra engineers.
        Assert.Equal("100 <size=55><sprite name=\"gem\"></size>", Text(rows[2], "buyCostText"));
        Assert.Equal("+10 engineers", Text(rows[2], "descriptionText"));
        // Row 7 is Backpack of gems, priced in money rather than gems.
        Assert.Equal("$9.99", Text(rows[7], "buyCostText"));
        Assert.Equal("<size=55><sprite name=\"gem\"></size> +1150", Text(rows[7], "premiumIncomeText"));
        // A new game starts with 0 gems.
        Assert.Equal("<size=85><sprite name=\"gem\"></size> 0", Play.Text("Shop/premiumCashAmountText"));
    }

    [Fact]
    public void ThePocketBoostersPriceAndDescriptionDoubleWithItsLevelAndItsBuyButtonFollowsThatPrice()
    {
        Play.Start();
        Play.AgreeEula();
        Play.Frames(1);
        IdleCoreManager.Instance.UIWriter.AddPremiumCash(50);
        List<string> shown = new List<string> { Text(PocketBoosterRow, "buyCostText") + " " + Text(PocketBoosterRow, "descriptionText") };
        IdleCoreManager.Instance.UIWriter.TryBuyPremiumProduct(PremiumShopProduct.PocketBooster);
        shown.Add(Text(PocketBoosterRow, "buyCostText") + " " + Text(PocketBoosterRow, "descriptionText"));
        Button buy = PocketBoosterRow.transform.Find("buyButton").GetComponent<Button>();
        Play.Frames(1);
        // After the first purchase, 50 − 20 leaves 30, which is below the new price of 40, so the
        // button is disabled.
        Assert.False(buy.interactable);

        IdleCoreManager.Instance.UIWriter.AddPremiumCash(10);
        Play.Frames(1);
        // Adding 10 brings the balance to exactly 40, which is enough to buy.
        Assert.True(buy.interactable);
        double income = IdleCoreManager.Instance.UIReader.GetTotalIncomes(true).Value;
        PocketBoosterRow.GetComponent<ShopPremiumVisualItem>().OnBuyButtonClicked();
        Play.Get<PremiumProductBoughtPopUpItem>("PremiumProductBoughtPopUp").OnClaimButtonClicked();
        shown.Add(Text(PocketBoosterRow, "buyCostText") + " " + Text(PocketBoosterRow, "descriptionText"));

        // Prices 20, 40 and 80 pair with multipliers 2 << 0, 2 << 1 and 2 << 2, which are 2, 4 and
        // 8.
        Assert.Equal(new[] { "20", "40", "80" }.Select((cost, i) => cost + " <size=55><sprite name=\"gem\"></size> Income x" + (2 << i)), shown);
        Assert.Equal(0, IdleCoreManager.Instance.UIReader.GetCurrentPremiumCash().Value);
        // The second purchase doubles the total income measured just before it.
        Assert.Equal(2 * income, IdleCoreManager.Instance.UIReader.GetTotalIncomes(true).Value, 6);
    }

    [Fact]
    public void APremiumProductIsBoughtWhenTheBalanceCoversItAndClaimed()
    {
        Play.Start();
        Play.AgreeEula();
        Button buy = PocketBoosterRow.transform.Find("buyButton").GetComponent<Button>();
        Assert.False(buy.interactable);

        IdleCoreManager.Instance.UIWriter.AddPremiumCash(100);
        Play.Frames(1);
        Assert.True(buy.interactable);
        PocketBoosterRow.GetComponent<ShopPremiumVisualItem>().OnBuyButtonClicked();
        Assert.Equal("You have bought\nPocketBooster\n\n<color=white>THANK YOU!</color>", Play.Text("PremiumProductBoughtPopUp/messageText"));

        Play.Get<PremiumProductBoughtPopUpItem>("PremiumProductBoughtPopUp").OnClaimButtonClicked();

        Assert.False(EngineHost.Find("PremiumProductBoughtPopUp").activeSelf);
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);
        Assert.Equal(1, IdleCoreManager.Instance.UIReader.GetPocketBoosterLevel());
        // 100 − 20 leaves 80 gems.
        Assert.Equal("<size=85><sprite name=\"gem\"></size> 80", Play.Text("Shop/premiumCashAmountText"));
        Assert.Equal("Income x4", Text(PocketBoosterRow, "descriptionText"));
    }

    [Fact]
    public void APackAddsItsGemsOnlyWhenTheStoreAnswersPaid()
    {
        Play.Start();
        GameObject backpack = Rows().First(r => Text(r, "nameText") == "Backpack of gems");
        backpack.GetComponent<InAppItemController>().OnBuyInappButtonClicked();
        // Without a paid answer from the store, no gems are added and the unpaid purchase is
        // logged.
        Assert.Equal("0", IdleCoreManager.Instance.UIReader.GetCurrentPremiumCash().ToString());
        Assert.Contains("Store: com.example.app.backpack not paid", Play.Log);

        // The price text is blanked so the assert below shows that the paid purchase rewrites it.
        Play.Get<TMP_Text>("WalletOffer/priceText").text = "";
        // Only this purchase is answered as paid, and the flag is reset in finally.
        Store.AnswersPaid = true;
        try
        {
            backpack.GetComponent<InAppItemController>().OnBuyInappButtonClicked();
        }
        finally
        {
            Store.AnswersPaid = false;
        }

        // The paid pack adds the 1150 gems shown on its row.
        Assert.Equal("1150", IdleCoreManager.Instance.UIReader.GetCurrentPremiumCash().ToString());
        Assert.Equal("$4.99", Play.Text("WalletOffer/priceText"));
        Assert.Equal("<size=85><sprite name=\"gem\"></size> 1150", Play.Text("Shop/premiumCashAmountText"));
    }

    [Fact]
    public void GetGemsScrollsTheShopToTheBottom()
    {
        Play.Start();
        Play.Get<GetGemsButtonController>("Shop/getGemsButton").OnGetGemsButtonClick();
        // In a ScrollRect, a vertical normalized position of 0 is the bottom.
        Assert.Equal(0, Play.Get<ScrollRect>("Shop/scrollRect").verticalNormalizedPosition);
    }
}
