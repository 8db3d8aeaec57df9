using UnityEngine;

using Soomla;
using Soomla.Store;
using Soomla.Store.Example;

namespace Soomla.Store.Example
{
    /// <summary>
    /// Polls the store for the VIP item and stores the VIP flag in prefs once it is owned.
    /// </summary>
    public class Vip : MonoBehaviour {

        public Transform cube; //which cube

        /// <summary>
        /// totTime holds the next check time; with secTime 2 a check at 10 s sets the next for 12
        /// s.
        /// </summary>
        public float totTime; //currentTime;  the two working together. for sake of lower FPS
        public float secTime = 2f; // how many sec to check to see if the player owns the IAP

        public bool greenCubeIAPOwned = false; //does the player own the IAP

        public bool VIP;

        public Animator animVip;

        void Start()
        {
            // The store is started and initialised here, so this object must exist before any
            // purchase or balance call.
            SoomlaStore.StartIabServiceInBg();
            VIP = PlayerPrefsPlus.GetBool("VIP");
            SoomlaStore.Initialize(new SoomlaAssets());
            StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
        }
        public void onSoomlaStoreInitialized()
        {
        }

        void OnLevelWasLoaded(int level)
        {
            // Only scene index 1 has testCube; elsewhere cube keeps its last value.
            if (level == 1)
            {
                cube = GameObject.Find("testCube").transform;
            }
        }


        void Update()
        {
            // Time.timeSinceLevelLoad restarts with each scene, so the first Update after a load
            // runs a check at once.
            if (Time.timeSinceLevelLoad > totTime)
            {

                CheckIAP_PurchaseStatus();

                totTime = Time.timeSinceLevelLoad + secTime;
            }

            if(cube != null)
            {
                if (greenCubeIAPOwned == false)
                {
                    cube.GetComponent<Renderer>().material.color = Color.white;
                }

                if (greenCubeIAPOwned == true)
                {
                    cube.GetComponent<Renderer>().material.color = Color.blue;
                }
            }
        }

        //hits every secTime seconds to see if the item was bought. may not be the best way to handle a non consumable item but it works
        void CheckIAP_PurchaseStatus()
        {

                Debug.Log(StoreInventory.GetItemBalance("turn_green_item_id") );
                if(StoreInventory.GetItemBalance("turn_green_item_id") >= 1) 
                {
                    greenCubeIAPOwned = true;
                    // The animation and the pref write happen only when the item is first seen,
                    // not on every poll.
                    if (!VIP)
                    {
                        if (animVip != null)
                        {
                            animVip.SetTrigger("vip");
                        }
                        VIP = true;
                        PlayerPrefsPlus.SetBool("VIP", VIP);
                    }
                }

        }

        /// <summary>
        /// Buying is started from a click on this object's collider; errors from the store are only
        /// logged.
        /// </summary>
        void OnMouseDown(){
            try
            {
                Debug.Log("attempt to purchase");
                StoreInventory.BuyItem("turn_green_item_id");
            }
            catch (System.Exception e)
            {
                Debug.Log("SOOMLA/UNITY" + e.Message);
            }
        }
    }
}
