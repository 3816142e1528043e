/*
 * Registers a player account through Combu and then logs in with the same credentials. Start loads
 * local cash and hides registration when the device is offline or a RegisteredUser key exists.
 * UserRegister validates the fields and disables the button while the request runs. On success it
 * grants bonus cash and authenticates, and OnUserLogin records the registration and switches to
 * the menu. Any failure shows the error and re-enables the button.
 */
using UnityEngine;




public class UserDatabaseRegistering : MonoBehaviour

{



    public UILabel registerError;

    public UIInput registerUsername;

    public UIInput registerPassword;

    public UIInput registerEmail;

    public GameObject RegisterPanel;
    public GameObject RegisterButton;

    Combu.User LoggedInUser;





    int RandFreeCoins;

    int cash;

    public GameObject CombuManagerGO;

    public GameObject MenuController;
    public GameObject AchievementsButton;


    void Start()
    {
        if (PlayerPrefs.HasKey("Cash"))
        {
            cash = PlayerPrefs.GetInt("Cash");
        }
        else
        {
            cash = 0;
        }
        // Wi-Fi/LAN or mobile data both count as online.
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            NGUITools.SetActive(RegisterButton, true);
        }
        else
        {
            NGUITools.SetActive(RegisterButton, false);
            NGUITools.SetActive(RegisterPanel, false);
            NGUITools.SetActive(AchievementsButton, true);
            MenuController.SendMessage("allonMenu");
        }
        // Checked even when offline; an already registered device also destroys the Combu manager
        // object.
        if (PlayerPrefs.HasKey("RegisteredUser"))
        {
            NGUITools.SetActive(RegisterButton, false);
            NGUITools.SetActive(RegisterPanel, false);
            NGUITools.SetActive(AchievementsButton, true);
            MenuController.SendMessage("allonMenu");
            Destroy(CombuManagerGO);
        }
    }



    public void UserRegister()

    {

        if (string.IsNullOrEmpty(registerUsername.value) ||

            string.IsNullOrEmpty(registerPassword.value) ||

            string.IsNullOrEmpty(registerEmail.value))
        {

            registerError.text = "Enter your credentials";

            return;

        }

        // Disabled so the request cannot be sent twice while it is pending.
        NGUITools.SetActive(RegisterButton, false);

        Combu.User user = new Combu.User();

        user.userName = registerUsername.value;

        user.password = registerPassword.value;

        user.email = registerEmail.value;





        registerError.text = "Registering...";

        user.Update((success, error) =>
        {

            registerError.text = string.Empty;



            if (success)

            {

                // The int range excludes its max, so the bonus is 1000..2999.
                RandFreeCoins = Random.Range(1000, 3000);

                cash += RandFreeCoins;

                // Saved before login, so the bonus stays even if authentication then fails.
                PlayerPrefs.SetInt("Cash", cash);

                registerError.text = "Account created! Got Cash! $" + cash;

                Combu.CombuManager.platform.Authenticate<Combu.User>(registerUsername.value, registerPassword.value, OnUserLogin);



            }

            else

            {

                registerError.text = "Registration failed: " + error;
                NGUITools.SetActive(RegisterButton, true);
            }

        });

    }







    protected virtual void OnUserLogin(bool success, string error)

    {

        if (success)

        {

            LoggedInUser = Combu.CombuManager.localUser;
            // Only the key's presence matters to Start on later launches.
            PlayerPrefs.SetInt("RegisteredUser", 0);
            NGUITools.SetActive(RegisterPanel, false);
            NGUITools.SetActive(RegisterButton, false);
            NGUITools.SetActive(AchievementsButton, true);

            MenuController.SendMessage("allonMenu");
        }

        else

        {

            registerError.text = "Login failed: " + error;
            NGUITools.SetActive(RegisterButton, true);


        }

    }



}
