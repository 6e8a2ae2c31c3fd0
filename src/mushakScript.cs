/*
 * Backs one missile entry in the menu. Start inserts the missile into the database with its
 * inspector stats if it is absent, otherwise reads the stored lock state. It then writes
 * "base+upgrade" stat labels and shows or hides the lock overlay. UnlockmushakWithScore spends the
 * player's score to unlock the missile or opens the buy-score message, and UpdateMushakData
 * refreshes the labels.
 */
using UnityEngine;

public class mushakScript : MonoBehaviour {

    public MenuManager Manager;


    public GameObject Lock;


    public bool IsUnlock;

    public string MushakName;
    public int health ;
    public int ManovrSpeed;
    public int GameSpeed;


    public int PriceToUnlock;

    public UILabel PriceToUnlockLabel;

    public GameObject ViewBtn,UpgradeBtn;

    public GameObject BuyScoreWin;


    public UILabel Speed,Manovr,Salamati;






    void Start()
    {



        // The stored lock flag uses 1 for unlocked and 0 for locked, as both branches below read
        // it.
        bool exist=Manager.MyDb.MushakIsExist(MushakName);








        // A first-time insert keeps IsUnlock from the inspector and leaves the upgrade button's
        // collider untouched.
        if (!exist)
        {

            int isLock=0;

            if (IsUnlock)
            {
                isLock = 1;
            }

            Manager.MyDb.Insert_Mushak(MushakName,health,ManovrSpeed,GameSpeed,isLock);
            
            


        }
        else
        {
            int islock=Manager.MyDb.SelectMushakIsLock(MushakName);

            
            if (islock == 0)
            {

                IsUnlock = false;
                UpgradeBtn.collider.enabled = false;

            }
            else
            {

                IsUnlock = true;
                UpgradeBtn.collider.enabled = true;


            }


        }





        int upgGameSpeed = Manager.MyDb.SelectMushakUpgGameSpeed(MushakName);
        int upgManovrSpeed = Manager.MyDb.SelectMushakUpgManovrSpeed(MushakName);
        int upgHealth = Manager.MyDb.SelectMushakUpgHealth(MushakName);





        // Labels show the base with a suffix only when an upgrade exists: GameSpeed 10 with 2
        // levels reads "10+2", with none just "10".
        if (upgGameSpeed > 0)
        {
            Speed.text = GameSpeed.ToString() + "+" + upgGameSpeed.ToString();
        }
        else
        {
            Speed.text = GameSpeed.ToString();
        }



        if (upgManovrSpeed > 0)
        {
            Manovr.text = ManovrSpeed.ToString() + "+" + upgManovrSpeed.ToString();
        }
        else
        {
            Manovr.text = ManovrSpeed.ToString();
        }






        if (upgHealth > 0)
        {
            Salamati.text = health.ToString() + "+" + upgHealth.ToString();
        }
        else
        {
            Salamati.text = health.ToString();
        }






        if (IsUnlock)
        {

            Lock.SetActive(false);

        }
        else
        {
            Lock.SetActive(true);

        }

        PriceToUnlockLabel.text = PriceToUnlock.ToString();


    }
    void Update()
    {

    
    
    }
    
    
    public void UnlockmushakWithScore()
    {



        Manager.Score = Manager.MyDb.PlayerScoreCount();


        // The comparison is strict, so a score of 500 against a price of 500 still opens the buy
        // message.
        if (Manager.Score >PriceToUnlock)
        {


            Manager.Score -=PriceToUnlock;

            // The remaining score is saved as text, and the missile's lock flag is then cleared in
            // the database.
            Manager.MyDb.UpdateScoreCount(Manager.Score.ToString());
            

            Manager.MyDb.UnlockMushak(MushakName);
            
            // Enables the entry's UIButton and both button colliders and hides the lock overlay to
            // match the new state.
            GetComponent<UIButton>().enabled = true;
            
            ViewBtn.collider.enabled = true;
            
            UpgradeBtn.collider.enabled = true;
            
            Lock.SetActive(false);
            
            IsUnlock = true;

            
        }
        else
        {
            // Not enough score: shows the buy-score message together with the upgrade page.
            Manager.MessageBuyScore.SetActive(true);

            Manager.UpgradePage.SetActive(true);


        }



    }





    /// <summary>
    /// Rebuilds the three stat labels the same way Start does, so it is called after upgrade values
    /// change.
    /// </summary>
    public void UpdateMushakData()
    {

        int upgGameSpeed = Manager.MyDb.SelectMushakUpgGameSpeed(MushakName);
        int upgManovrSpeed = Manager.MyDb.SelectMushakUpgManovrSpeed(MushakName);
        int upgHealth = Manager.MyDb.SelectMushakUpgHealth(MushakName);





        if (upgGameSpeed > 0)
        {
            Speed.text = GameSpeed.ToString() + "+" + upgGameSpeed.ToString();
        }
        else
        {
            Speed.text = GameSpeed.ToString();
        }



        if (upgManovrSpeed > 0)
        {
            Manovr.text = ManovrSpeed.ToString() + "+" + upgManovrSpeed.ToString();
        }
        else
        {
            Manovr.text = ManovrSpeed.ToString();
        }






        if (upgHealth > 0)
        {
            Salamati.text = health.ToString() + "+" + upgHealth.ToString();
        }
        else
        {
            Salamati.text = health.ToString();
        }





    }

}
