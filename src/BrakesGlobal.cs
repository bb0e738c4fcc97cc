/*
 * Sets up the game-specific global object. Create adds a single GameObject with this component,
 * and Awake, after the base setup, starts notifications, platform services, input, replays,
 * purchase packs and the store. It also installs a fake product request handler that builds store
 * entries from local vehicle, costume and pack data, and prices each pack from its contents.
 * LoadCodedPacks and CodedNotifications register fixed packs and a cross-promotion notification.
 */
using UnityEngine;
using System.Collections.Generic;

public class BrakesGlobal : Global
{
    public BrakesGlobal()
    {
        
    }

    static public void Create()
    {
        // Only one global object is made; when an instance already exists, nothing happens.
        if (instance != null)
        {
            return;
        }

        GameObject globalObject = new GameObject("Global");
        // Adding the component runs Awake right away, which performs the whole setup below.
        globalObject.AddComponent<BrakesGlobal>();
    }

    protected override void Awake()
    {
        base.Awake();
        
        GameObject globalObject = Global.instance.gameObject;

        CodedNotifications();

        GameCenter_GPGSManager.Create ();
        Gamepad.Create ();
        // InputManager is attached to the same global object and stored as its static instance.
        InputManager.instance = globalObject.AddComponent<InputManager>();     
 		
		DraranorCompassWrapper.Setup();

        BrakesReplayManager.Create ();

        // Cached packs are loaded first, then the coded packs are added with AddPack, all before
        // the store manager is created.
        PurchasePacks.LoadAllFromCache ();
        BrakesGlobal.LoadCodedPacks ();

        StoreManager.Create ();            
        // Defaults for the cross-promotion button: its texts, its button name and its analytics
        // tag. The URL is left empty.
        XPromo.xPromotionURLDefault = string.Empty;
        XPromo.xPromoGameDefault = "FAILY RIDER";
        XPromo.xPromoStudioDefault = "Draranor Games";
        XPromo.xPromoButtonNameDefault = "XPromotionButtonBrakes";
        XPromo.xPromoAnalyticsStrDefault = "FailyBikes";
        XPromo.xPromoCustomMessageDefault = "Check out our other game\nFAILY RIDER!";                

        BrakesThemeInfo.SetupCallbacks();

        // The handler does not look at the requested product_ids. It builds every known product,
        // caches each through FakeCacheProduct, and returns them all keyed by product identifier.
        StoreManager.OnFakeProductRequest += (string[] product_ids) => 
        {
            int carCount = VehicleInfoSet.instance.data.Length;
            int costumeCount = CostumeInfoSet.instance.data.Length;                    
            PurchasePacks.Pack[] packs = PurchasePacks.GetAllPacks();

            // The capacity is only a size hint; one extra entry (ad removal) is added beyond the
            // three counts.
            Dictionary<string, StoreProduct> dict = new Dictionary<string, StoreProduct>(carCount + costumeCount + packs.Length);
            // Every fake product stays valid for 15 minutes from the current UTC time.
            System.DateTime likelyValidityPeriod = System.DateTime.UtcNow.AddMinutes(15);

            //  add cars
            for (int i=1; i<carCount; i++)
            {
                VehicleInfo vInfo = VehicleInfoSet.instance.data[i];
                StoreProduct product = new StoreProduct();
                
                // Price tier: special vehicles cost 18, other premium ones 12, and the rest 6. The
                // tier also ends the iapId, so a premium car gets "<app identifier>.car.12".
                int fakeprice = vInfo.special ? 18 : vInfo.premium ? 12 : 6;                
                
                product.productIdentifier = vInfo.id;
                product.iapId = Application.identifier + ".car." + fakeprice;
                product.localizedTitle = vInfo.getVehicleName();
                product.localizedDescription = null;
                product.price = "¥" + fakeprice;
                product.priceCurrencyCode = null;
                // Holds the same whole number as the displayed price (for example 6); the pack
                // loop sums this field.
                product.priceAmountMicros = fakeprice;     
                product.validTil = likelyValidityPeriod;

                dict[vInfo.id] = product;
                StoreManager.FakeCacheProduct(product, vInfo.id);
            }

            //  add costumes
            for (int i=2; i<costumeCount; i++)
            {
                CostumeItemInfo cInfo = CostumeInfoSet.instance.data[i];
                StoreProduct product = new StoreProduct();

                string id = cInfo.GetId();
                // Costume ids containing "phil" get the ".faily." iapId prefix and all others get
                // ".anita."; every costume is priced at 6.
                string prefix = id.Contains("phil") ? ".faily." : ".anita.";
                int fakeprice = 6;

                product.productIdentifier = id;                
                product.iapId = Application.identifier + prefix + fakeprice;
                product.localizedTitle = cInfo.label;
                product.localizedDescription = null;
                product.price = "¥" + fakeprice;
                product.priceCurrencyCode = null;
                product.priceAmountMicros = fakeprice;
                product.validTil = likelyValidityPeriod;

                dict[id] = product;
                StoreManager.FakeCacheProduct(product, id);
            }

            //  add packs
            for (int i=0; i<packs.Length; i++)
            {
                PurchasePacks.Pack pack = packs[i];
                StoreProduct product = new StoreProduct();

                // A pack keeps its own product id and iapId; only its price is derived.
                product.productIdentifier = pack.productID;
                product.localizedTitle = pack.title;
                product.localizedDescription = pack.description;
                product.iapId = pack.iapId;

                // The pack's own price field is not read. The price is the sum of the fake prices
                // of its items, and ids with no product in dict add nothing; for example
                // "gold,300" has no product here.
                long packPrice = 0;
                for (int j = 0; j < pack.productIDs.Length; j++)
                {
                    StoreProduct itemInPack;
                    if(dict.TryGetValue(pack.productIDs[j], out itemInPack))
                    {
                        packPrice += itemInPack.priceAmountMicros;
                    }
                    else
                    {
                        //  some items can't be found, we just pretend they don't exist
                    }
                }

                // Worked example: items totalling 18 give 18 / 100 * 0.75 = 0.135, shown as
                // "$0.135".
                product.price = string.Format("${0}", (packPrice/100f)*0.75f);
                product.priceCurrencyCode = null;                
                product.validTil = likelyValidityPeriod;

                // Packs are handled after cars and costumes so that the lookups above can find
                // their prices. A pack that lists another pack only sees it if that pack came
                // earlier in the array.
                dict[pack.productID] = product;
                StoreManager.FakeCacheProduct(product, pack.productID);
            }

            //  add remove ads
            {
                StoreProduct product = new StoreProduct();

                int fakeprice = 12;
                
                product.iapId = Application.identifier + ".noads." + fakeprice;
                // Ad removal uses a fixed product identifier, which is also its dict key, and a
                // price of 12.
                product.productIdentifier = "brakes.removeads";
                product.localizedTitle = "移除广告";
                product.localizedDescription = null;
                product.price = "¥" + fakeprice;
                product.priceCurrencyCode = null;
                product.priceAmountMicros = fakeprice;
                product.validTil = likelyValidityPeriod;

                dict["brakes.removeads"] = product;
                StoreManager.FakeCacheProduct(product, "brakes.removeads");                
            }

            return dict;
        };
    }

    protected override void MuteGame(string str)
    {
        GameManager.MuteGame ();
    }

    protected override void UnmuteGame(string str)
    {
        GameManager.UnmuteGame ();
    }

    /// <summary>
    /// Registers hard-coded packs through PurchasePacks.AddPack. Each iapId is the app identifier,
    /// a tag and the price; for example price 12 with tag "christmas" gives "&lt;app
    /// identifier&gt;.christmas.12". Packs without SetValidPeriod get no time window here.
    /// </summary>
    public static void LoadCodedPacks()
    {   		
        //  novice pack         
        {
            PurchasePacks.Pack newPack = new PurchasePacks.Pack();
            newPack.productID = "pack.novice";
            // The item list mixes product ids with entries written as "gold,<amount>", for which
            // the fake store creates no product.
            newPack.productIDs = new string[] { "car.matador2", "gold,300" };
            newPack.title = "新手礼包";
            newPack.price = 6;                        
            newPack.iapId = Application.identifier + ".rookie.6";
            PurchasePacks.AddPack(newPack);
        }

        //  xmas
        {               
            PurchasePacks.Pack newPack = new PurchasePacks.Pack();            
            newPack.productID = "pack.xmas";
            newPack.productIDs = new string[] { "anita.santa1", "phil.santa1", "car.hornet3", "gold,100" };
            newPack.title = "圣诞礼包";
            // Both ends of the window take the year from DateTime.Today, so the same window
            // repeats each year on the current calendar.
            newPack.SetValidPeriod(new System.DateTime(System.DateTime.Today.Year,  12, 24), new System.DateTime(System.DateTime.Today.Year, 12, 26));
            newPack.price = 12;
            newPack.iapId = Application.identifier + ".christmas." + newPack.price;
            PurchasePacks.AddPack(newPack);
        }

        //  weiyaji
        {               
            PurchasePacks.Pack newPack = new PurchasePacks.Pack();            
            newPack.productID = "pack.weiyaji";
            newPack.productIDs = new string[] { "anita.snow1", "phil.snowman1" };
            newPack.title = "尾牙祭礼包";
            newPack.SetValidPeriod(new System.DateTime(System.DateTime.Today.Year,  1, 19), new System.DateTime(System.DateTime.Today.Year,1, 21));
            newPack.price = 6;
            newPack.iapId = Application.identifier + ".year." + newPack.price;
            PurchasePacks.AddPack(newPack);
        }

        //  chinese new year eve
        {               
            PurchasePacks.Pack newPack = new PurchasePacks.Pack();            
            newPack.productID = "pack.cnnewyear";
            newPack.productIDs = new string[] { "anita.dragon1", "phil.dragon1", "car.specialchina3"};
            newPack.title = "除夕礼包";
            newPack.price = 28;
            newPack.SetValidPeriod(new System.DateTime(System.DateTime.Today.Year,  2, 4), new System.DateTime(System.DateTime.Today.Year, 2, 10));
            newPack.iapId = Application.identifier + ".eve." + newPack.price;
            PurchasePacks.AddPack(newPack);
        }

        //  valentine
        {               
            PurchasePacks.Pack newPack = new PurchasePacks.Pack();            
            newPack.productID = "pack.valentine";
            newPack.productIDs = new string[] { "car.pig" };
            newPack.title = "情人节礼包";
            newPack.SetValidPeriod(new System.DateTime(System.DateTime.Today.Year, 2, 14), new System.DateTime(System.DateTime.Today.Year, 2, 16));
            newPack.price = 12;
            newPack.iapId = Application.identifier + ".valentine." + newPack.price;
            PurchasePacks.AddPack(newPack);
        }

        //  timelimit pack
        {
            PurchasePacks.Pack newPack = new PurchasePacks.Pack();
            newPack.productID = "pack.timelimit";
            newPack.productIDs = new string[] { "id.matador4", "phil.warrior1" };
            newPack.title = "幸运礼包";
            newPack.price = 16;
            newPack.iapId = Application.identifier + ".lucky." + newPack.price;
            PurchasePacks.AddPack(newPack);
        }
    }

    /// <summary>
    /// Registers one persistent notification. Tapping it opens a two-button dialog offering another
    /// game, records the choice with analytics, and opens its store page on the first button.
    /// </summary>
    public static void CodedNotifications()
    {
        //  persistent notification that doesn't expire
        {
            string gamename = "Faily Skater";
            string analyticsTag = "PlayFailySkater";

            DraranorMessages.Notification notif = new DraranorMessages.Notification();
            notif.id = "PLAY_SKATER";
            notif.title = Translation.Format("gameoverscreen.get", gamename);
            notif.sub = "t9n:notification.expand";
            notif.icon.url = "res:Common/NotificationIcons/failyskater_xpromo";
            notif.icon.color = Color.white;  
            notif.persist = true;
            notif.onTap = () =>
            {                            
                // The dialog wraps the "DynamicDialog" object found under the root of the HUD
                // transform.
                DynamicDialog dd = new DynamicDialog (HUDManager.instance.transform.root.Find ("DynamicDialog"));
                string url = "https://play.google.com/store/apps/details?id=com.spungegames.failyskater";

                // The analytics call gets true only when result is 0, the same case that opens the
                // URL; the button array puts the okay label first.
                dd.Show(null, Translation.Format("common.tryourothergame", gamename), (result) => {
                    Analytics.NotificationOffer(analyticsTag, result == 0);                    
                    if(result == 0)
                    {
                        Application.OpenURL(url);
                    }                            
                }, new string[] { Translation.Get ("popup.okay"), Translation.Get ("common.buyoutads.cancel") });
            };
            DraranorMessages.AddNotification(notif);                            
        }
    }

    public override string[] GetAdditionalCommonTranslationFiles()
    {
        return new string[] { "Online" };
    }
}
