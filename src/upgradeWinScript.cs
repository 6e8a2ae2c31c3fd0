/*
 * Public methods that send MyManagerRollingMenu to pose 1 or show and hide MessageShop; Start and
 * Update are empty.
 */
using UnityEngine;

public class upgradeWinScript : MonoBehaviour
{




    int page;

    public RollingMenu MyManagerRollingMenu;

    public GameObject MessageShop;





    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }




    public void objectChangeWin()
    {
        MyManagerRollingMenu.GoToPose(1);



    }


    public void CloseMessageShop()
    {
        MessageShop.SetActive(false);
    }

    public void OpenMessageShop()
    {
        MessageShop.SetActive(true);
    }


}
