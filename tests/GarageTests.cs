/*
 * Checks the garage screens: two arrows that step a single visible bus through six slots, the
 * purchase check, the select button that feeds GameManager, and the trigger that enters the
 * garage. The constructor builds the shared carousel objects for each test. Wire hands those
 * objects to an arrow by reflection, and Show sets a slot directly so a test can start partway
 * through the carousel. Shown flattens the visible state into a short string, such as "bus4$3
 * lock" for slot 4 with price 3 and the lock showing, so a whole click sequence compares as one
 * array. Purchases are read from PlayerPrefs keys such as BlueB, each set to a purchased marker.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GarageTests : HostTest
{
    // Index 1 to 6 for bus1 to bus6, 1 to 5 for price1 to price5, as the scene names them.
    readonly GameObject[] bus = new GameObject[7];
    readonly GameObject[] price = new GameObject[6];
    readonly GameObject lockImage, selectButton;

    public GarageTests()
    {
        for (int i = 1; i <= 6; i++)
        {
            bus[i] = Obj("bus" + i);
            // Only bus1 starts visible, and every price starts hidden.
            bus[i].SetActive(i == 1);
        }
        for (int i = 1; i <= 5; i++) price[i] = Hidden("price" + i);
        lockImage = Hidden("lockImage");
        selectButton = Obj("selectbtn");
    }

    // The one slot shown, with whether each price, the lock and the select button are shown.
    string Shown()
    {
        int[] shown = Enumerable.Range(1, 6).Where(i => bus[i].activeSelf).ToArray();
        // Fails the test unless exactly one slot is visible.
        Assert.Single(shown);
        string prices = string.Concat(Enumerable.Range(1, 5).Select(i => price[i].activeSelf ? "$" + i : ""));
        return "bus" + shown[0] + prices + (lockImage.activeSelf ? " lock" : "") + (selectButton.activeSelf ? " select" : "");
    }

    void Show(int slot, bool locked)
    {
        for (int i = 1; i <= 6; i++) bus[i].SetActive(i == slot);
        // A locked slot shows the price numbered one below it, so slot 1 never has a price;
        // Show(4, true) shows price3 and the lock and hides the select button.
        for (int i = 1; i <= 5; i++) price[i].SetActive(locked && i == slot - 1);
        lockImage.SetActive(locked);
        selectButton.SetActive(!locked);
    }

    // Wires an arrow's carousel fields by their names, as the Inspector would.
    void Wire(MonoBehaviour arrow)
    {
        System.Type type = arrow.GetType();
        // GetField returns null for a missing public field, so a renamed field fails the test with
        // a NullReferenceException instead of being silently left unwired.
        for (int i = 1; i <= 6; i++) type.GetField("bus" + i).SetValue(arrow, bus[i]);
        for (int i = 1; i <= 5; i++) type.GetField("price" + i).SetValue(arrow, price[i]);
        type.GetField("lockImage").SetValue(arrow, lockImage);
        type.GetField("selectbtn").SetValue(arrow, selectButton);
    }

    /// <summary>
    /// Six clicks, one more than the five steps between slots, record the state after each click,
    /// so the last entry shows what happens at the end of the carousel.
    /// </summary>
    string[] Clicks(System.Action click) => Enumerable.Range(0, 6).Select(_ => { click(); return Shown(); }).ToArray();

    [Fact]
    public void RightArrowStepsUpOneSlotAClick()
    {
        // Marking the blue car as bought makes slot 3 show select with no price or lock, while the
        // other slots stay locked.
        PlayerPrefs.SetString("BlueB", "blueCarPurchased");
        var right = Make<rightarrow>(Wire);
        Host.Step(0.1f);

        // The sixth click repeats bus6, so the right arrow stops at the last slot instead of
        // wrapping.
        Assert.Equal(new[] { "bus2$1 lock", "bus3 select", "bus4$3 lock", "bus5$4 lock", "bus6$5 lock", "bus6$5 lock" }, Clicks(right.OnMouseDown));
    }

    [Fact]
    public void LeftArrowStepsDownOneSlotAClick()
    {
        PlayerPrefs.SetString("YellowB", "yellowCarPurchased");
        // Starting from slot 6, the yellow purchase unlocks slot 5, slot 1 shows select without
        // any purchase key, and the extra click stays on slot 1.
        Show(6, true);
        var left = Make<leftarrow>(l => { Wire(l); l.Image = Obj("Image"); });
        Host.Step(0.1f);

        Assert.Equal(new[] { "bus5 select", "bus4$3 lock", "bus3$2 lock", "bus2$1 lock", "bus1 select", "bus1 select" }, Clicks(left.OnMouseDown));
    }

    [Fact]
    public void PriceCheckBuysTheShownCarWhenCashIsEnough()
    {
        // Each tuple holds a car's PlayerPrefs key, its purchased marker and its price; car k
        // belongs to slot k + 2.
        var cars = new[] { ("RedB", "redCarPurchased", 1000), ("BlueB", "blueCarPurchased", 1500), ("GreenB", "greenCarPurchased", 2300), ("YellowB", "yellowCarPurchased", 3000), ("PurpleB", "purpleCarPurchased", 5000) };
        GameObject[] speed = cars.Select(c => Obj(c.Item1)).ToArray();
        var label = Obj("Cash").AddComponent<Text>();
        var buy = Make<BuyRed>(b =>
        {
            (b.redSpeed, b.blueSpeed, b.greenSpeed, b.yellowSpeed, b.PurpleSpeed) = (speed[0], speed[1], speed[2], speed[3], speed[4]);
            (b.lockImage, b.selectButton, b.text) = (lockImage, selectButton, label);
        });

        for (int k = 0; k < cars.Length; k++)
        {
            // Only the matching speed object is active, which is what tells priceCheck which car
            // is shown.
            for (int i = 0; i < speed.Length; i++) speed[i].SetActive(i == k);
            Show(k + 2, true);
            // Cash is set to the price plus 7, so a correct purchase leaves exactly 7; for red
            // that is 1000 + 7.
            PlayerPrefs.SetInt("Cash", cars[k].Item3 + 7);
            buy.priceCheck();
            Assert.Equal(7, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(cars[k].Item2, PlayerPrefs.GetString(cars[k].Item1));
            // After a purchase the lock goes and select appears, but the price stays visible.
            Assert.Equal("bus" + (k + 2) + "$" + (k + 1) + " select", Shown());
        }
        Host.Step(0.1f);
        // The cash label refreshes from PlayerPrefs on the next frame.
        Assert.Equal("Cash: 7", label.text);

        // DeleteAll clears the earlier purchases; purple's speed object is still active from the
        // last loop pass, and 4999 is one short of its 5000 price, so nothing may change.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Cash", 4999);
        Show(6, true);
        buy.priceCheck();
        Assert.Equal(4999, PlayerPrefs.GetInt("Cash"));
        Assert.Equal("", PlayerPrefs.GetString("PurpleB"));
        Assert.Equal("bus6$5 lock", Shown());
    }

    [Fact]
    public void SelectButtonStoresTheShownSlotForGameManager()
    {
        Show(3, false);
        var button = Obj("SelectButton");
        // Skip(1) drops the unused index 0 so buses runs from bus1 to bus6; both scripts share the
        // button object, so one OnMouseDown reaches both.
        Make<selectbus>(s => s.buses = bus.Skip(1).ToArray(), button);
        Make<level_selection>(l => l.levelname = "FreeRoam", button);
        Host.Step(0.1f);

        button.SendMessage("OnMouseDown");
        // level_selection loads LoadingLevel after a second, and by then selectbus has saved the
        // visible slot's name.
        Host.Run(1f);
        Assert.Equal("LoadingLevel", SceneManager.GetActiveScene().name);
        Assert.Equal("bus3", PlayerPrefs.GetString("selectedbus"));

        GameManager game = MakeGameManager();
        Host.Step(0.1f);
        // This array is in the same order as bus1 to bus6, so bus3 leaves only BlueSpeed shown.
        var cars = new[] { game.Jaguar, game.RedSpeed, game.BlueSpeed, game.GreenSpeed, game.YellowSpeed, game.PurpleSpeed };
        Assert.Equal(new[] { false, false, true, false, false, false }, cars.Select(c => c.activeSelf));

        // An unknown name leaves the checked vehicles shown, as MakeGameManager built them.
        PlayerPrefs.SetString("selectedbus", "bus9");
        game = MakeGameManager();
        Host.Step(0.1f);
        Assert.True(game.Jaguar.activeSelf && game.RedSpeed.activeSelf && game.PurpleSpeed.activeSelf);
    }

    [Fact]
    public void GarageEnterTakesThePlayerCarToBusSelection()
    {
        SceneManager.LoadScene("FreeRoam");
        var car = Obj("Car", "Player");
        var garage = Make<GarageEnter>();

        // A collider tagged EnemyCol is ignored; only PlayerCol hides the Player-tagged car, sets
        // InGarage and loads Bus_Selection.
        garage.gameObject.SendMessage("OnTriggerEnter", Obj("Civilian", "EnemyCol").AddComponent<Collider>());
        Assert.True(car.activeSelf);
        Assert.False(garage.InGarage);
        Assert.Equal("FreeRoam", SceneManager.GetActiveScene().name);

        garage.gameObject.SendMessage("OnTriggerEnter", Obj("CarBody", "PlayerCol").AddComponent<Collider>());
        Assert.False(car.activeSelf);
        Assert.True(garage.InGarage);
        Assert.Equal("Bus_Selection", SceneManager.GetActiveScene().name);
    }
}
