/*
 * Runs the garage screen. One showroom prefab is loaded from Resources by vehicle index, and arrow
 * presses step that index through a fixed cheapest-first order, destroying and respawning the
 * model each time. After every change, the stats panel, price label and action buttons are rebuilt
 * from Level's saved purchase, money, gold, XP and share-unlock values. Purchases deduct money or
 * gold through Level, mark the vehicle bought, then redraw through ChangeVehiclePrice.
 * SelectVehicle stores the shown index as the player's vehicle, and Awake sets the static
 * instance.
 */
using UnityEngine;

public class VehicleChooser : MonoBehaviour
{
    public static VehicleChooser instance;
    public MainMenu mainMenu;

    public CamTouchGarage cam_script;
    public Transform cam_target_small;
    public Transform cam_target_big;
    public Transform cam_pos_big;

    public GameObject btn_select, btn_purchase, btn_buy, btn_share_unlock, txt_comingsoon;

    private int totCars = 10;
    private int totBuses = 5;
    private int totTrucks = 4;
    /// <summary>
    /// Set to totCars / 2 = 5 in Start and ChangeVehicle; it is the modulus used when stepping, and
    /// it matches the five entries of lowtoHigh.
    /// </summary>
    private int totVehicles;

    [HideInInspector]
    public int currVehicle;

    private GameObject vehicle;
    private ShowroomVehicle showroom_vehicle;
    public Transform vehicle_spawn_pos;

    public UILabel val_xptounlock;
    public UILabel txt_xptounlock;
    public GameObject locked;
    public UILabel val_coinstounlock;

    public UILabel val_traction;
    public UILabel val_horsepower;
    public UILabel val_torque;
    public UILabel val_weight;


     /// <summary>
     /// Vehicle indices in PriceToUnlock order: car0 0, car3 18,500, car4 32,400, car1 45,000, car2
     /// 65,000. curi holds the position of the shown vehicle in this array.
     /// </summary>
     private int[]       lowtoHigh       = {0,3,4,1,2};  
    private int         curi;
      void Awake()
      {
          instance = this;
          locked.SetActive(false);

    }
  
void Start ()
    {
        currVehicle = Level.GetVehicle();
        totVehicles = totCars / 2;
         // The prefab path is built from the index, so index 3 loads "VehiclesGarage/car3", placed
         // at the spawn marker's position and rotation.
         vehicle = (GameObject) Instantiate(Resources.Load("VehiclesGarage/car" + currVehicle.ToString()), vehicle_spawn_pos.position, vehicle_spawn_pos.rotation);
        showroom_vehicle = vehicle.GetComponent<ShowroomVehicle>();

        ChangeVehiclePrice();
        UpdateInfoPanel();

        FBCheck();
    }

    public void ChangeVehicle(bool direction_right)
    {
totVehicles = totCars / 2;

        // The current model is destroyed before the next one is spawned, so only one showroom
        // vehicle is kept.
        Destroy(vehicle);


// Finds the shown vehicle's slot in lowtoHigh. If the index isn't listed, curi keeps its value
// from the previous call (0 at first), and stepping continues from that slot.
for(int i=0;i<lowtoHigh.Length;i++)
{
if(currVehicle == lowtoHigh[i])
    {
        curi = i;
        break;

    }
}

        if (direction_right)
        {

                          // Right steps to the next pricier vehicle and wraps to the cheapest. For
                          // example, currVehicle 4 sits at curi 2, so it becomes lowtoHigh[3] = 1.
                          // The % totVehicles leaves these values unchanged, since all are below
                          // 5.
                          if(curi<lowtoHigh.Length-1)
                                   {
                               currVehicle = lowtoHigh [(curi+1)]%totVehicles;
                               }
                                   else
                                   {
                                    currVehicle = lowtoHigh [0];
                                   }
                            }
                         else
                         { //left

                               // Left steps to the next cheaper vehicle and wraps to the dearest.
                               // From currVehicle 0 (curi 0) it becomes lowtoHigh[4] = 2; mod
                               // keeps the result in 0..4.
                               if(curi>0)
                                   {
                               currVehicle = mod(lowtoHigh [(curi-1)],totVehicles);
                               }
                                   else
                                   {
                                    currVehicle = lowtoHigh [lowtoHigh.Length-1];
                                   }
                          }




          // Respawns from the new index, then refreshes the stats, price and share button so they
          // read the new ShowroomVehicle.
          vehicle = (GameObject) Instantiate(Resources.Load("VehiclesGarage/car" + currVehicle.ToString()), vehicle_spawn_pos.position, vehicle_spawn_pos.rotation);
        showroom_vehicle = vehicle.GetComponent<ShowroomVehicle>();
        
            UpdateInfoPanel();
        ChangeVehiclePrice();

        FBCheck();
    }

    public void SelectVehicle()
    {
        Level.SetVehicle(currVehicle);
    }


    private void FBCheck()
    {
        // The share button shows only when the share reward is unclaimed, vehicle 1 is shown, and
        // total XP is below its price (45,000 while unclaimed). In that case the purchase button
        // is also hidden; every other case hides the share button.
        if (Level.GetFbShareUnlockVehicle() == 1)
        {
            btn_share_unlock.SetActive(false);
        }
        else
        if (currVehicle == 1)
        {
                       if (Level.GetTotalXP() >= PriceToUnlock(1))
            {
                btn_share_unlock.SetActive(false);
            }
            else
            {
                   btn_share_unlock.SetActive(true);
             btn_purchase.SetActive(false);
            }
        }
        else
        {
          btn_share_unlock.SetActive(false);    
        }
    }
    public void FbSharedToUnlock()
    {
         btn_share_unlock.SetActive(false);
        // Claiming the share reward also marks vehicle 1 purchased, after which PriceToUnlock(1)
        // and CoinsToUnlock(1) return 0.
        Level.SetFbShareUnlockVehicle(1);
        Level.SetPurchasedVehicle(1, 0, 1);
          ChangeVehiclePrice();
        btn_select.SetActive(true);
        btn_purchase.SetActive(false);
    }

    private void UpdateInfoPanel()
    {
        // Stats come from the ShowroomVehicle on the spawned prefab, so this must run after it is
        // instantiated.
        val_horsepower.text = showroom_vehicle.hp.ToString() + " HP";
        val_torque.text = showroom_vehicle.torque.ToString() + " NM";
        val_weight.text = showroom_vehicle.weight.ToString() + "KG";
        val_traction.text = showroom_vehicle.traction.ToString();
    }

    public void ChangeVehiclePrice()
    {
        // The icon beside the price starts hidden; the branches below show it only for unpurchased
        // vehicles.
        if (val_xptounlock.parent.transform.Find("Sprite") != null)
        {
            val_xptounlock.parent.transform.Find("Sprite").gameObject.SetActive (false);
        }

        // Vehicle 7 is handled separately. Its price text is replaced by mainMenu.price_hypercar
        // when that string is non-empty, and its coin label is not written.
        if (currVehicle == 7)
        {
            if (Level.GetPurchasedVehicle(currVehicle, 0) == 1)
            {
                txt_xptounlock.text = Localization.Get("price");
                val_xptounlock.text = Localization.Get("unlocked");
                val_xptounlock.color = Color.green;
                val_xptounlock.parent.transform.Find("Sprite").gameObject.SetActive(false);
            }
            else
            {

                 Debug.Log("劳斯莱斯");
                txt_xptounlock.text = Localization.Get("price");
            val_xptounlock.color = Color.green;
            val_xptounlock.parent.transform.Find("Sprite").gameObject.SetActive(true);
                 // "#,###" groups thousands, so 200000 shows as 200,000 under comma grouping; a
                 // value of 0 formats as an empty string.
                 val_xptounlock.text = PriceToUnlock(currVehicle).ToString("#,###");
                if (mainMenu.price_hypercar != string.Empty)
                {


               
                val_xptounlock.text = mainMenu.price_hypercar;
                }
            }
        }
        else
        {
            txt_xptounlock.text = Localization.Get("price");

            if (Level.GetPurchasedVehicle(currVehicle, 0) == 1)
            {
                val_xptounlock.text = Localization.Get("unlocked");
                val_xptounlock.color = Color.green;
                if (val_xptounlock.parent.transform.Find("Sprite") != null)
                {
                    val_xptounlock.parent.transform.Find("Sprite").gameObject.SetActive(false);
                }
            }
            else
            {
                val_xptounlock.text = PriceToUnlock(currVehicle).ToString("#,###");
                val_xptounlock.color = Color.green;
                   val_xptounlock.parent.transform.Find("Sprite").gameObject.SetActive(true);
                // The coin cost is written only in this branch, so in the other cases the coin
                // label keeps its previous text.
                val_coinstounlock.text = CoinsToUnlock(currVehicle).ToString();
            }
        }

        // Buttons are set after the labels. Owned vehicles offer only select; others offer buy,
        // and vehicle 7 also hides purchase.
        if (Level.GetPurchasedVehicle(currVehicle, 0) == 1)
        {
            btn_select.SetActive(true);
            btn_purchase.SetActive(false);
            btn_buy.SetActive(false);

            if (val_xptounlock.parent.transform.Find("Sprite") != null)
            {
                val_xptounlock.parent.transform.Find("Sprite").gameObject.SetActive(false);
            }
        }
        else
        {
            if (currVehicle == 7)
            {
                btn_select.SetActive(false);
                btn_purchase.SetActive(false);
                btn_buy.SetActive(true);
            }
            else
            {
                btn_select.SetActive(false);
                btn_buy.SetActive(true);
            }
        }

        txt_comingsoon.SetActive(false);

        if (IsComingSoon(currVehicle))
        {
            btn_select.SetActive(false);
            btn_purchase.SetActive(false);
            btn_buy.SetActive(false);
            txt_comingsoon.SetActive(true);
        }

    }

    /// <summary>
    /// Redraws labels and buttons, then forces select on and purchase off regardless of the saved
    /// purchase state.
    /// </summary>
    public void UpdateGUIPurchasedVehicle()
    {
        ChangeVehiclePrice();
        btn_select.SetActive(true);
        btn_purchase.SetActive(false);
        UpdateInfoPanel();
    }

    public void BuyWithMoney()
    {
        // Money is compared to the price. An owned vehicle prices at 0, so repeating the call
        // deducts nothing.
        if (Level.GetMoney() >= PriceToUnlock(currVehicle))
        {
            // The cost is read and deducted before SetPurchasedVehicle, because afterwards
            // PriceToUnlock returns 0.
            int urcost = PriceToUnlock(currVehicle);
            Level.SetMoney(Level.GetMoney() - urcost);
            // This first redraw still shows the vehicle as unpurchased; the redraw after
            // SetPurchasedVehicle shows it unlocked.
            ChangeVehiclePrice();
            mainMenu.RefreshCoins();
            Level.SetPurchasedVehicle(currVehicle, 0, 1);
            ChangeVehiclePrice();
        }
        else
        {
            mainMenu.container_notenough_coins.SetActive(true);
        }
    }

    public void UnlockWithCoins()
    {
        // Unlike BuyWithMoney, this does nothing once the vehicle is owned.
        if (Level.GetPurchasedVehicle(currVehicle, 0) == 0)
        {
            if (Level.GetGold() >= CoinsToUnlock(currVehicle))
            {
                int urcost = CoinsToUnlock(currVehicle);
                Level.SetGold(Level.GetGold() - urcost);
                ChangeVehiclePrice();
                mainMenu.RefreshCoins();
                Level.SetPurchasedVehicle(currVehicle, 0, 1);
                ChangeVehiclePrice();
            }
            else
            {

                mainMenu.container_notenough_coins.SetActive(true);
            }
        }
    }


    public void PurchaseVehicle()
    {
        // Starts a store purchase of the "hypertaxi" product through the main menu's wrapper;
        // nothing in this method marks a vehicle purchased.
        mainMenu.in_app_wrapper.PurchaseProduct("hypertaxi");
    }

    public void UpdateLicensePlate()
    {
        showroom_vehicle.numberplate_text.text = Level.GetLicensePlateText();
    }

    private bool IsComingSoon(int v)
    {
        return false;
    }

    private int PriceToUnlock(int b)
    {
        // The owned check reads currVehicle, not b. Every caller here passes currVehicle, or
        // passes 1 from FBCheck only while currVehicle is 1.
        if (Level.GetPurchasedVehicle(currVehicle, 0) == 1)
        {
            return 0;
        }
        else
        {

        
        switch (b)
        {
            case 0:
                return 0;

            case 1:
                // Vehicle 1 costs 45,000 until the share reward is claimed, then 0.
                if (Level.GetFbShareUnlockVehicle() == 0)
                {
                    return 45000;
                }
                else
                {
                    return 0;
                }


            case 2:
                return 65000;

            case 3:
                return 18500;

            case 4:
                return 32400;

            case 5:
                return 85000;

            case 6:
                return 124900;

            case 7:
                Debug.Log("劳斯莱斯价格");
                return 200000;

            case 8:
                return 72500;

            case 9:
                return 89500;

            case 10:
                return 100000;

            case 11:
                return 125000;

            case 12:
                return 150000;

            case 13:
                return 175000;

            case 14:
                return 200000;

            case 15:
                return 225000;

            case 16:
                return 250000;

            case 17:
                return 275000;

            case 18:
                return 300000;

            case 19:
                return 325000;

            case 23:
                return 350000;

            case 24:
                return 750000;


            // Any index without a case, such as 20-22 or 25 and up, costs 350,000.
            default:
                return 350000;
        }
    }
    }

    private int CoinsToUnlock(int b)
    {
        // Uses the same owned check on currVehicle as PriceToUnlock.
        if (Level.GetPurchasedVehicle(currVehicle, 0) == 1)
        {
            return 0;
        }
        else
        {
        switch (b)
        {
            case 0:
                return 0;

            case 1:
                if (Level.GetFbShareUnlockVehicle() == 0)
                {
                    return 0;
                }
                else
                {
                    return 0;
                }

            case 2:
                return 25;

            case 3:
                return 100;

            case 4:
                return 350;

            case 5:
                return 800;

            case 6:
                return 1200;

            case 7:
                return 60;

            case 8:
                return 850;

            case 9:
                return 1450;

            case 10:
                return 90;

            case 11:
                return 100;

            case 12:
                return 120;

            case 13:
                return 140;

            case 14:
                return 160;

            case 15:
                return 170;

            case 16:
                return 200;

            case 17:
                return 230;

            case 18:
                return 260;

            case 19:
                return 300;

            case 23:
                return 350;

            case 24:
                return 1000;

                

            // Indices without a case cost 100 coins.
            default:
                return 100;
        }
    }
    }
/// 取模运算
    private int mod(int x, int m) {
        // Unlike %, the result is never negative for positive m: mod(-1, 5) = (-1 + 5) % 5 = 4,
        // while -1 % 5 is -1.
        return (x % m + m) % m;
    }
}
