/*
 * Drives the main menu of a Unity scene. It switches between the menu, settings, arena-select and
 * customize panels, and it lets the player preview, buy and equip hats, glasses, shirts and faces
 * and unlock arenas. All state that must survive a restart is kept in PlayerPrefs, and the panels
 * read it back each time they open: the coin balance, owned items and arenas, worn items, and the
 * sound and music switches. The private selected*Number fields carry the current pick from a
 * *_Seleted_Btn call to the matching Buy_* or Back_* call. Ad and share calls are passed straight
 * through to GoogleAd, Share and NPBinding.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

using VoxelBusters.NativePlugins;

/// <summary>
/// Every public method takes no arguments or a single int index, so each can be wired as a UI
/// button callback. Indices 0 and 1 of every item category, and arenas 0 to 2, are free. Higher
/// indices need a PlayerPrefs flag set to 1 before they can be played or worn.
/// </summary>
public class ButtonManager_Menu : MonoBehaviour
{
    [Header("Game Screens")]
	public GameObject settingScreen;
    public GameObject selectArenaScreen;
    public GameObject menuScreen; 
    public GameObject customizeScreen;

    [Header("Customize Screens")]
    public GameObject selection_Items;
    public GameObject hat_Selection;
    public GameObject glasses_Selection;
    public GameObject shirts_Selection;
    public GameObject hair_Selection;
    public GameObject shoes_Selection;
    public GameObject face_Selection;
    public GameObject buyButton_arena;
    public GameObject playButton_arena;

    [Header("Arena Items Selection Border")]
    public GameObject[] selectedBorder_Arena;

    [Header("Arena Purchased Items")]
    public GameObject[] purchasedArena;

    [Header("Other items")]
    int selectedArenaNumber;
    int selectedShirtNumber;
    int selectedGlassesNumber;
    int selectedHatNumber;
    int selectedFaceNumber;

    [Header("Dialogs and Coins")]    
    public GameObject errorDialogBox_Arena;
    public GameObject errorDialogBox_FBShare;
    public GameObject sucessfullyBought_Arena;
    public GameObject sucessfullyGotCoins;
    /// <summary>
    /// Container for the coin counter. It is hidden on the main menu and shown on the arena and
    /// customize screens.
    /// </summary>
    public GameObject coins;
    public TextMeshProUGUI coinsText;

    [Header("Customize Items")]
    public GameObject[] hat_Items;
    public GameObject[] shirt_Items;
    public GameObject[] shoes_Items;
    public GameObject[] hair_Items;
    public GameObject[] face_Items;
    public GameObject[] glasses_Items;

    [Header("Customize Items Selection Border")]
    public GameObject[] hat_Selection_Border;
    public GameObject[] shirt_Selection_Border;
    public GameObject[] shoes_Selection_Border;
    public GameObject[] hair_Selection_Border;
    public GameObject[] face_Selection_Border;
    public GameObject[] glasses_Selection_Border;

    [Header("Customize Items Price Image")]
    public GameObject[] hat_Items_Price;
    public GameObject[] shirt_Items_Price;
    public GameObject[] shoes_Items_Price;
    public GameObject[] hair_Items_Price;
    public GameObject[] face_Items_Price;
    public GameObject[] glasses_Items_Price;

    [Header("Customization Buy Buttons")]
    public GameObject buy_Shirt_Button;
    public GameObject buy_Glasses_Button;
    public GameObject buy_Hat_Button;
    public GameObject buy_Face_Button;

    [Header("Audios")]
    public AudioSource audioSource;
    public AudioClip buttonClick;
    public AudioSource audioSource_BG;
    public GameObject soundOnButton;
    public GameObject soundOffButton;
    public GameObject musicOnButton;
    public GameObject musicOffButton;


    /// <summary>
    /// Runs before Start. It writes the default for the audio switches (1 = on) the first time the
    /// game runs, so the reads below always find a stored value.
    /// </summary>
    void Awake()
    {
        if (!PlayerPrefs.HasKey("IsMusic"))
        {
            PlayerPrefs.SetInt("IsMusic", 1);
        }
        if (!PlayerPrefs.HasKey("IsSound"))
        {
            PlayerPrefs.SetInt("IsSound", 1);
        }
        // Only the values 1 and 0 are handled. Any other stored value leaves the component's
        // enabled state as it was set in the scene.
        if (PlayerPrefs.GetInt("IsMusic") == 1)
        {
            audioSource_BG.GetComponent<AudioSource>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("IsMusic") == 0)
        {
            audioSource_BG.GetComponent<AudioSource>().enabled = false;
        }
        
        if (PlayerPrefs.GetInt("IsSound") == 1)
        {
            audioSource.GetComponent<AudioSource>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("IsSound") == 0)
        {
            audioSource.GetComponent<AudioSource>().enabled = false;
        }
        // The GoogleAd calls run on every menu load, so the banner is requested and shown again
        // whenever this scene opens.
        GoogleAd.Instance.RequestBanner();
        GoogleAd.Instance.RequestInterstitial();
        GoogleAd.Instance.BannerShow();
        GoogleAd.Instance.RequestRewardBasedVideo();
    }

    /// <summary>
    /// Gives every item category a worn index of 0 on first run, then activates the worn hat,
    /// glasses, shirt and face on the preview character. Shoes and hair get defaults here but are
    /// not displayed by this method.
    /// </summary>
    void Start()
    {
        if (!PlayerPrefs.HasKey("Hats"))
        {
            PlayerPrefs.SetInt("Hats", 0);
        }
        if (!PlayerPrefs.HasKey("Shirts"))
        {
            PlayerPrefs.SetInt("Shirts", 0);
        }
        if (!PlayerPrefs.HasKey("Shoes"))
        {
            PlayerPrefs.SetInt("Shoes", 0);
        }
        if (!PlayerPrefs.HasKey("Hairs"))
        {
            PlayerPrefs.SetInt("Hairs", 0);
        }
        if (!PlayerPrefs.HasKey("Face"))
        {
            PlayerPrefs.SetInt("Face", 0);
        }
        if (!PlayerPrefs.HasKey("Glasses"))
        {
            PlayerPrefs.SetInt("Glasses", 0);
        }


        // The coin counter stays hidden until the player opens the arena or customize screen.
        coins.SetActive(false);
        hat_Items[PlayerPrefs.GetInt("Hats")].SetActive(true);
        glasses_Items[PlayerPrefs.GetInt("Glasses")].SetActive(true);
        shirt_Items[PlayerPrefs.GetInt("Shirts")].SetActive(true);        
        face_Items[PlayerPrefs.GetInt("Face")].SetActive(true);
        // The worn items count as chosen, so a Back with no choice keeps them.
        selectedHatNumber = PlayerPrefs.GetInt("Hats");
        selectedGlassesNumber = PlayerPrefs.GetInt("Glasses");
        selectedShirtNumber = PlayerPrefs.GetInt("Shirts");
        selectedFaceNumber = PlayerPrefs.GetInt("Face");
    }

    /// <summary>
    /// Polls ConstantManager.adCompleted once per frame. Clearing the flag before the reward is
    /// given means each set of the flag grants 100 coins exactly once. For example, a balance of
    /// 250 becomes 350 and the success dialog opens.
    /// </summary>
    void Update()
    {
        if(ConstantManager.adCompleted == true)
        {
            ConstantManager.adCompleted = false;
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 100);
            coinsText.text = "" + PlayerPrefs.GetInt("TotalCoins");
            sucessfullyGotCoins.SetActive(true);
        }
    }

    /// <summary>
    /// Opens arena select with nothing chosen. All borders are cleared and Play is hidden until
    /// SelectArena_Bttn picks an arena.
    /// </summary>
    public void Play_Menu_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        coins.SetActive(true);
        coinsText.text = "" + PlayerPrefs.GetInt("TotalCoins");
        selectArenaScreen.SetActive(true);
        menuScreen.SetActive(false);
        playButton_arena.SetActive(false);
        coinsText.text = "" + PlayerPrefs.GetInt("TotalCoins");
        for (int i = 0; i < selectedBorder_Arena.Length; i++)
        {
            selectedBorder_Arena[i].SetActive(false);
        }

        // Keys PurchasedLevel_4 to PurchasedLevel_9 map to purchasedArena[0] to [5]. The overlay
        // is shown while the key is 0 or absent and hidden once it is 1. This matches the num + 1
        // key and num - 3 index used by SelectArena_Bttn and Buy_Arena_Btn.
        if (PlayerPrefs.GetInt("PurchasedLevel_4",0) == 0)
        {
            purchasedArena[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("PurchasedLevel_4",0) == 1)
        {
            purchasedArena[0].SetActive(false);
        }

        if (PlayerPrefs.GetInt("PurchasedLevel_5",0) == 0)
        {
            purchasedArena[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("PurchasedLevel_5", 0) == 1)
        {
            purchasedArena[1].SetActive(false);
        }
        
        if (PlayerPrefs.GetInt("PurchasedLevel_6",0) == 0)
        {
            purchasedArena[2].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("PurchasedLevel_6", 0) == 1)
        {
            purchasedArena[2].SetActive(false);
        }
        
        if (PlayerPrefs.GetInt("PurchasedLevel_7",0) == 0)
        {
            purchasedArena[3].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("PurchasedLevel_7", 0) == 1)
        {
            purchasedArena[3].SetActive(false);
        }
        
        if (PlayerPrefs.GetInt("PurchasedLevel_8", 0) == 0)
        {
            purchasedArena[4].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("PurchasedLevel_8", 0) == 1)
        {
            purchasedArena[4].SetActive(false);
        }
        
        if (PlayerPrefs.GetInt("PurchasedLevel_9", 0) == 0)
        {
            purchasedArena[5].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("PurchasedLevel_9", 0) == 1)
        {
            purchasedArena[5].SetActive(false);
        }
    }

    /// <summary>
    /// The customize screen always reopens on the category list with the hat, glasses and shirt
    /// sub-panels closed.
    /// </summary>
    public void Customize_Menu_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        coins.SetActive(true);
        coinsText.text = "" + PlayerPrefs.GetInt("TotalCoins");
        menuScreen.SetActive(false);
        customizeScreen.SetActive(true);
        selection_Items.SetActive(true);
        hat_Selection.SetActive(false);
        glasses_Selection.SetActive(false);
        shirts_Selection.SetActive(false);
    }

    public void Back_Customize_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        menuScreen.SetActive(true);
        coins.SetActive(false);
        customizeScreen.SetActive(false);
    }

    /// <summary>
    /// Before showing the settings panel, the on/off buttons are synced with the stored switches so
    /// they match the current audio state.
    /// </summary>
    public void Setting_Menu_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        settingScreen.SetActive(true);
        menuScreen.SetActive(false);
        if (PlayerPrefs.GetInt("IsMusic") == 1)
        {
            musicOnButton.SetActive(true);
            musicOffButton.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("IsMusic") == 0)
        {
            musicOnButton.SetActive(false);
            musicOffButton.SetActive(true);
        }
        
        if (PlayerPrefs.GetInt("IsSound") == 1)
        {
            soundOnButton.SetActive(true);
            soundOffButton.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("IsSound") == 0)
        {
            soundOnButton.SetActive(false);
            soundOffButton.SetActive(true);
        }
    }

    public void Back_Setting_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        menuScreen.SetActive(true);
        settingScreen.SetActive(false);
    }
    public void Back_Arena_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        coins.SetActive(false);
        menuScreen.SetActive(true);
        selectArenaScreen.SetActive(false);
    }

    /// <summary>
    /// Stores the pick in both PlayerPrefs ("SelectedArena") and selectedArenaNumber, then
    /// highlights only that arena's border.
    /// </summary>
    public void SelectArena_Bttn(int num)
    {
        audioSource.PlayOneShot(buttonClick);
        PlayerPrefs.SetInt("SelectedArena", num);
        selectedArenaNumber = num;
        for (int i = 0; i < selectedBorder_Arena.Length; i++)
        {
            selectedBorder_Arena[i].SetActive(false);
        }
        selectedBorder_Arena[num].SetActive(true);
        // Arenas 0 to 2 are always playable. For num 3 and above, the unlock key is
        // PurchasedLevel_(num + 1); for example, num 5 checks PurchasedLevel_6, and Buy is shown
        // while that key is 0.
        if (num < 3)
        {
            playButton_arena.SetActive(true);
            buyButton_arena.SetActive(false);
        }
        else if (num >= 3)
        {
            if (PlayerPrefs.GetInt("PurchasedLevel_" + (num + 1),0) == 0)
            {
                playButton_arena.SetActive(false);
                buyButton_arena.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("PurchasedLevel_" + (num + 1), 0) == 1)
            {
                playButton_arena.SetActive(true);
                buyButton_arena.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides the banner and then loads the scene at build index 1.
    /// </summary>
    public void Play_Arena_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        GoogleAd.Instance.BannerHide();
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// An arena costs 500 coins. A balance of exactly 500 passes and leaves 0; anything less opens
    /// the arena error dialog and changes nothing.
    /// </summary>
    public void Buy_Arena_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        if (PlayerPrefs.GetInt("TotalCoins") >= 500)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);
            coinsText.text = "" + PlayerPrefs.GetInt("TotalCoins");
            // Saves the unlock under the same num + 1 key that SelectArena_Bttn checks. For
            // example, selectedArenaNumber 5 writes PurchasedLevel_6 and hides purchasedArena[2].
            PlayerPrefs.SetInt("PurchasedLevel_" + (selectedArenaNumber + 1), 1);
            playButton_arena.SetActive(true);
            buyButton_arena.SetActive(false);
            sucessfullyBought_Arena.SetActive(true);
            purchasedArena[selectedArenaNumber - 3].SetActive(false);
        }
        else
        {
            errorDialogBox_Arena.SetActive(true);
        }
    }

    /// <summary>
    /// Closes all four dialogs, whichever one is open, so one close button can serve every dialog.
    /// </summary>
    public void CloseDialog_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        errorDialogBox_Arena.SetActive(false);
        sucessfullyBought_Arena.SetActive(false);
        sucessfullyGotCoins.SetActive(false);
        errorDialogBox_FBShare.SetActive(false);
    }

    /// <summary>
    /// Shows the current rewarded video and immediately requests the next one. The coins themselves
    /// are granted in Update once ConstantManager.adCompleted turns true.
    /// </summary>
    public void ShowRewardedAd()
    {
        GoogleAd.Instance.ShowRewaredAd();
        GoogleAd.Instance.RequestRewardBasedVideo();
    }

    /// <summary>
    /// Returns to the category list by closing every item sub-panel. Any pending Back_*_Btn commit
    /// for a category is a separate call.
    /// </summary>
    public void Back_AnySelection_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        selection_Items.SetActive(true);
        hat_Selection.SetActive(false);
        glasses_Selection.SetActive(false);
        shirts_Selection.SetActive(false);
        face_Selection.SetActive(false);
    }

    /// <summary>
    /// Refreshes the price overlays each time the hat panel opens. Overlay i reads PurchasedHat_(i
    /// + 3), so items bought earlier show no price.
    /// </summary>
    public void Hat_Selection_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        selection_Items.SetActive(false);
        hat_Selection.SetActive(true);
        for(int i = 0; i < hat_Items_Price.Length; i++)
        {
            if (PlayerPrefs.GetInt("PurchasedHat_" + (i + 3), 0) == 0)
            {
                hat_Items_Price[i].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("PurchasedHat_" + (i + 3), 0) == 1)
            {
                hat_Items_Price[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Previews hat num on the character by hiding every hat and border and then showing only that
    /// one. The saved worn hat is not changed here; Back_Hat_Btn decides whether to keep the
    /// preview.
    /// </summary>
    public void Hat_Seleted_Btn(int num)
    {
        audioSource.PlayOneShot(buttonClick);
        selectedHatNumber = num;

        for (int i = 0; i < hat_Selection_Border.Length; i++)
        {
            hat_Selection_Border[i].SetActive(false);
        }
        for (int i = 0; i < hat_Items.Length; i++)
        {
            hat_Items[i].SetActive(false);
        }
        hat_Selection_Border[num].SetActive(true);
        hat_Items[num].SetActive(true);
        // Hat indices 0 and 1 are free. From index 2 up, Buy appears unless PurchasedHat_(num + 1)
        // is 1; for example, num 3 checks PurchasedHat_4.
        if (selectedHatNumber < 2)
        {
            buy_Hat_Button.SetActive(false);
        }
        else if (selectedHatNumber > 1)
        {
            if (PlayerPrefs.GetInt("PurchasedHat_" + (selectedHatNumber + 1)) == 1)
            {
                buy_Hat_Button.SetActive(false);
            }
            else
            {
                buy_Hat_Button.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Commits or reverts the hat preview. A free or owned pick is saved as the worn hat. An
    /// unowned pick is hidden and the stored worn hat is shown again, so previews never stick
    /// without payment.
    /// </summary>
    public void Back_Hat_Btn()
    {
        if (selectedHatNumber < 2)
        {
            hat_Items[selectedHatNumber].SetActive(true);
            PlayerPrefs.SetInt("Hats", selectedHatNumber);
        }
        else if (selectedHatNumber > 1)
        {
            if (PlayerPrefs.GetInt("PurchasedHat_" + (selectedHatNumber + 1)) == 1)
            {
                hat_Items[selectedHatNumber].SetActive(true);
                PlayerPrefs.SetInt("Hats", selectedHatNumber);
            }
            else
            {
                hat_Items[selectedHatNumber].SetActive(false);
                // Reverting depends on Hat_Seleted_Btn having hidden the previously worn hat; this
                // line shows it again using the saved index.
                hat_Items[PlayerPrefs.GetInt("Hats", 0)].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Uses the same price mapping as the hat panel, written out per key: PurchasedShirt_3 to
    /// PurchasedShirt_9 drive shirt_Items_Price[0] to [6]. The array therefore needs at least seven
    /// entries.
    /// </summary>
    public void Shirts_Selection_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        selection_Items.SetActive(false);
        shirts_Selection.SetActive(true);

        if (PlayerPrefs.GetInt("PurchasedShirt_3", 0) == 0)
        {
            shirt_Items_Price[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("PurchasedShirt_3", 0) == 1)
        {
            shirt_Items_Price[0].SetActive(false);
        }


        if (PlayerPrefs.GetInt("PurchasedShirt_4", 0) == 0)
        {
            shirt_Items_Price[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("PurchasedShirt_4", 0) == 1)
        {
            shirt_Items_Price[1].SetActive(false);
        }


        if (PlayerPrefs.GetInt("PurchasedShirt_5", 0) == 0)
        {
            shirt_Items_Price[2].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("PurchasedShirt_5", 0) == 1)
        {
            shirt_Items_Price[2].SetActive(false);
        }


        if (PlayerPrefs.GetInt("PurchasedShirt_6", 0) == 0)
        {
            shirt_Items_Price[3].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("PurchasedShirt_6", 0) == 1)
        {
            shirt_Items_Price[3].SetActive(false);
        }

        if (PlayerPrefs.GetInt("PurchasedShirt_7", 0) == 0)
        {
            shirt_Items_Price[4].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("PurchasedShirt_7", 0) == 1)
        {
            shirt_Items_Price[4].SetActive(false);
        }

        if (PlayerPrefs.GetInt("PurchasedShirt_8", 0) == 0)
        {
            shirt_Items_Price[5].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("PurchasedShirt_8", 0) == 1)
        {
            shirt_Items_Price[5].SetActive(false);
        }

        if (PlayerPrefs.GetInt("PurchasedShirt_9", 0) == 0)
        {
            shirt_Items_Price[6].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("PurchasedShirt_9", 0) == 1)
        {
            shirt_Items_Price[6].SetActive(false);
        }
    }

    /// <summary>
    /// Buy is hidden first, so it ends up visible only if the paid, unowned branch below turns it
    /// back on.
    /// </summary>
    public void Shirts_Seleted_Btn(int num)
    {
        audioSource.PlayOneShot(buttonClick);
        buy_Shirt_Button.SetActive(false);
        
        for (int i = 0; i < shirt_Selection_Border.Length; i++)
        {
            shirt_Selection_Border[i].SetActive(false);
        }
        for (int i = 0; i < shirt_Items.Length; i++)
        {
            shirt_Items[i].SetActive(false);
        }
        
        // selectedShirtNumber is read later by Buy_Shirt_Btn and Back_Shirt_Btn, which both act on
        // this pick.
        selectedShirtNumber = num;
        shirt_Selection_Border[num].SetActive(true);
        shirt_Items[num].SetActive(true);

        if (selectedShirtNumber < 2)
        {
            buy_Shirt_Button.SetActive(false);
        }
        else if (selectedShirtNumber > 1)
        {
            if (PlayerPrefs.GetInt("PurchasedShirt_" + (selectedShirtNumber + 1)) == 1)
            {
                buy_Shirt_Button.SetActive(false);
            }
            else
            {
                buy_Shirt_Button.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Keeps an owned or free shirt as the worn one; otherwise restores the shirt index saved under
    /// "Shirts". The rule is the same as for hats.
    /// </summary>
    public void Back_Shirt_Btn()
    {
        if (selectedShirtNumber < 2)
        {
            shirt_Items[selectedShirtNumber].SetActive(true);
            PlayerPrefs.SetInt("Shirts", selectedShirtNumber);
        }
        else if (selectedShirtNumber > 1)
        {
            if (PlayerPrefs.GetInt("PurchasedShirt_" + (selectedShirtNumber + 1)) == 1)
            {
                shirt_Items[selectedShirtNumber].SetActive(true);
                PlayerPrefs.SetInt("Shirts", selectedShirtNumber);
            }
            else
            {
                shirt_Items[selectedShirtNumber].SetActive(false);
                shirt_Items[PlayerPrefs.GetInt("Shirts", 0)].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Overlay i shows while PurchasedGlasses_(i + 3) is 0 or absent.
    /// </summary>
    public void Glasses_Selection_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        selection_Items.SetActive(false);
        glasses_Selection.SetActive(true);
        for (int i = 0; i < glasses_Items_Price.Length; i++)
        {
            if (PlayerPrefs.GetInt("PurchasedGlasses_" + (i + 3), 0) == 0)
            {
                glasses_Items_Price[i].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("PurchasedGlasses_" + (i + 3), 0) == 1)
            {
                glasses_Items_Price[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Previews glasses num alone on the character. Indices below 2 never show Buy; higher ones
    /// check PurchasedGlasses_(num + 1).
    /// </summary>
    public void Glasses_Seleted_Btn(int num)
    {
        audioSource.PlayOneShot(buttonClick);
        buy_Glasses_Button.SetActive(false);
        for (int i = 0; i < glasses_Selection_Border.Length; i++)
        {
            glasses_Selection_Border[i].SetActive(false);
        }
        for (int i = 0; i < glasses_Items.Length; i++)
        {
            glasses_Items[i].SetActive(false);
        }
        selectedGlassesNumber = num;
        glasses_Selection_Border[num].SetActive(true);
        glasses_Items[num].SetActive(true);
        if (selectedGlassesNumber < 2)
        {
            buy_Glasses_Button.SetActive(false);
        }
        else if (selectedGlassesNumber > 1)
        {
            if (PlayerPrefs.GetInt("PurchasedGlasses_" + (selectedGlassesNumber + 1)) == 1)
            {
                buy_Glasses_Button.SetActive(false);
            }
            else
            {
                buy_Glasses_Button.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Saves the glasses pick only if it is free or owned. Otherwise the preview is hidden and the
    /// glasses saved under "Glasses" come back.
    /// </summary>
    public void Back_Glasses_Btn()
    {
        if (selectedGlassesNumber < 2)
        {
            glasses_Items[selectedGlassesNumber].SetActive(true);
            PlayerPrefs.SetInt("Glasses", selectedGlassesNumber);
        }
        else if (selectedGlassesNumber > 1)
        {
            if (PlayerPrefs.GetInt("PurchasedGlasses_" + (selectedGlassesNumber + 1)) == 1)
            {
                glasses_Items[selectedGlassesNumber].SetActive(true);
                PlayerPrefs.SetInt("Glasses", selectedGlassesNumber);
            }
            else
            {
                glasses_Items[selectedGlassesNumber].SetActive(false);
                glasses_Items[PlayerPrefs.GetInt("Glasses", 0)].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Overlay i shows while PurchasedFace_(i + 3) is 0 or absent, using the same offset as hats
    /// and glasses.
    /// </summary>
    public void Face_Selection_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        selection_Items.SetActive(false);
        face_Selection.SetActive(true);
        for (int i = 0; i < face_Items_Price.Length; i++)
        {
            if (PlayerPrefs.GetInt("PurchasedFace_" + (i + 3), 0) == 0)
            {
                face_Items_Price[i].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("PurchasedFace_" + (i + 3), 0) == 1)
            {
                face_Items_Price[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Previews face num alone. Indices below 2 are free; higher ones check PurchasedFace_(num +
    /// 1).
    /// </summary>
    public void Face_Seleted_Btn(int num)
    {
        audioSource.PlayOneShot(buttonClick);
        buy_Face_Button.SetActive(false);
        for (int i = 0; i < face_Selection_Border.Length; i++)
        {
            face_Selection_Border[i].SetActive(false);
        }
        for (int i = 0; i < face_Items.Length; i++)
        {
            face_Items[i].SetActive(false);
        }
        selectedFaceNumber = num;
        face_Selection_Border[num].SetActive(true);
        face_Items[num].SetActive(true);
        if (selectedFaceNumber < 2)
        {
            buy_Face_Button.SetActive(false);
        }
        else if (selectedFaceNumber > 1)
        {
            if (PlayerPrefs.GetInt("PurchasedFace_" + (selectedFaceNumber + 1)) == 1)
            {
                buy_Face_Button.SetActive(false);
            }
            else
            {
                buy_Face_Button.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Saves the face pick if it is free or owned. Otherwise the preview is hidden and the face
    /// saved under "Face" is shown again.
    /// </summary>
    public void Back_Face_Btn()
    {
        if (selectedFaceNumber < 2)
        {
            face_Items[selectedFaceNumber].SetActive(true);
            PlayerPrefs.SetInt("Face", selectedFaceNumber);
        }
        else if (selectedFaceNumber > 1)
        {
            if (PlayerPrefs.GetInt("PurchasedFace_" + (selectedFaceNumber + 1)) == 1)
            {
                face_Items[selectedFaceNumber].SetActive(true);
                PlayerPrefs.SetInt("Face", selectedFaceNumber);
            }
            else
            {
                face_Items[selectedFaceNumber].SetActive(false);
                face_Items[PlayerPrefs.GetInt("Face", 0)].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Charges 500 coins for the previewed shirt. It writes PurchasedShirt_(n + 1) and hides price
    /// overlay n - 2; for example, shirt 4 sets PurchasedShirt_5 and hides overlay 2. The shirt is
    /// not saved as worn until Back_Shirt_Btn runs.
    /// </summary>
    public void Buy_Shirt_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        if (PlayerPrefs.GetInt("TotalCoins") >= 500)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);
            coinsText.text = "" + PlayerPrefs.GetInt("TotalCoins");
            PlayerPrefs.SetInt("PurchasedShirt_" + (selectedShirtNumber + 1), 1);
            buy_Shirt_Button.SetActive(false);
            // All item and arena purchases share one success dialog and one error dialog.
            sucessfullyBought_Arena.SetActive(true);
            shirt_Items_Price[selectedShirtNumber - 2].SetActive(false);
            shirt_Items[selectedShirtNumber].SetActive(true);
        }
        else
        {
            errorDialogBox_Arena.SetActive(true);
        }
    }
    /// <summary>
    /// Same 500-coin flow as shirts: glasses n sets PurchasedGlasses_(n + 1) and hides
    /// glasses_Items_Price[n - 2].
    /// </summary>
    public void Buy_Glasses_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        if (PlayerPrefs.GetInt("TotalCoins") >= 500)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);
            coinsText.text = "" + PlayerPrefs.GetInt("TotalCoins");
            PlayerPrefs.SetInt("PurchasedGlasses_" + (selectedGlassesNumber + 1), 1);
            buy_Glasses_Button.SetActive(false);
            sucessfullyBought_Arena.SetActive(true);
            glasses_Items_Price[selectedGlassesNumber - 2].SetActive(false);
            glasses_Items[selectedGlassesNumber].SetActive(true);
        }
        else
        {
            errorDialogBox_Arena.SetActive(true);
        }
    }
    /// <summary>
    /// Hat n sets PurchasedHat_(n + 1) and hides hat_Items_Price[n - 2]. For example, hat 2 sets
    /// PurchasedHat_3, which is the key that overlay 0 reads in Hat_Selection_Btn.
    /// </summary>
    public void Buy_Hat_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        if (PlayerPrefs.GetInt("TotalCoins") >= 500)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);
            coinsText.text = "" + PlayerPrefs.GetInt("TotalCoins");
            PlayerPrefs.SetInt("PurchasedHat_" + (selectedHatNumber + 1), 1);
            buy_Hat_Button.SetActive(false);
            sucessfullyBought_Arena.SetActive(true);
            hat_Items_Price[selectedHatNumber - 2].SetActive(false);
            hat_Items[selectedHatNumber].SetActive(true);
        }
        else
        {
            errorDialogBox_Arena.SetActive(true);
        }
    }
    /// <summary>
    /// Face n sets PurchasedFace_(n + 1) and hides face_Items_Price[n - 2], following the same
    /// offsets as the other categories.
    /// </summary>
    public void Buy_Face_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        if (PlayerPrefs.GetInt("TotalCoins") >= 500)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);
            coinsText.text = "" + PlayerPrefs.GetInt("TotalCoins");
            PlayerPrefs.SetInt("PurchasedFace_" + (selectedFaceNumber + 1), 1);
            buy_Face_Button.SetActive(false);
            sucessfullyBought_Arena.SetActive(true);
            face_Items_Price[selectedFaceNumber - 2].SetActive(false);
            face_Items[selectedFaceNumber].SetActive(true);
        }
        else
        {
            errorDialogBox_Arena.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the app's store page through the market: URL scheme.
    /// </summary>
    public void RateUs_Brn()
    {
        audioSource.PlayOneShot(buttonClick);
        Application.OpenURL("market://details?id=net.briteren.stickmanshooter");
    }
    public void Share_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        Share.CallShare("Stickman Shooter", "its awesome Share it!", "https://play.google.com/store/apps/details?id=net.briteren.stickmanshooter");
    }
    public void More_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        Application.OpenURL("market://search?q=net.briteren");
    }

    /// <summary>
    /// Builds a text-only share sheet, points its popover at the last touch, and passes
    /// OnFinishedSharing as the completion callback.
    /// </summary>
    public void ShareViaShareSheet()
    {
        ShareSheet _shareSheet = new ShareSheet();
        _shareSheet.Text = "Share this awesome game : itms-apps://itunes.apple.com/app/id1215244650";

        NPBinding.UI.SetPopoverPointAtLastTouchPosition();
        NPBinding.Sharing.ShowView(_shareSheet, OnFinishedSharing);
    }
    /// <summary>
    /// The share result is received here and ignored, so nothing changes whether sharing succeeded
    /// or not.
    /// </summary>
    private void OnFinishedSharing(eShareResult _result)
    {

    }

    /// <summary>
    /// Each audio toggle updates three things together: the on/off buttons, the PlayerPrefs switch
    /// that Awake reads on the next load, and the live AudioSource.
    /// </summary>
    public void SoundOn_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        soundOnButton.SetActive(true);
        soundOffButton.SetActive(false);
        PlayerPrefs.SetInt("IsSound", 1); 
        audioSource.GetComponent<AudioSource>().enabled = true;
    }
    public void SoundOff_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        soundOnButton.SetActive(false);
        soundOffButton.SetActive(true);
        PlayerPrefs.SetInt("IsSound", 0);
        audioSource.GetComponent<AudioSource>().enabled = false;
    }
    /// <summary>
    /// Music toggles act on audioSource_BG and the "IsMusic" key; sound toggles act on audioSource
    /// and the "IsSound" key.
    /// </summary>
    public void MusicOn_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        musicOnButton.SetActive(true);
        musicOffButton.SetActive(false);
        PlayerPrefs.SetInt("IsMusic", 1);   
        audioSource_BG.GetComponent<AudioSource>().enabled = true;
    }
    public void MusicOff_Btn()
    {
        audioSource.PlayOneShot(buttonClick);
        musicOnButton.SetActive(false);
        musicOffButton.SetActive(true);
        PlayerPrefs.SetInt("IsMusic", 0);
        audioSource_BG.GetComponent<AudioSource>().enabled = false;
    }


    /// <summary>
    /// When the FB share service is available, it composes a post with a screenshot attached.
    /// Otherwise it logs an error and opens errorDialogBox_FBShare, which CloseDialog_Btn also
    /// closes.
    /// </summary>
    public void ShareScreenshotOnFB()
    {
        if (NPBinding.Sharing.IsFBShareServiceAvailable())
        {
            FBShareComposer _fbShareComposer = new FBShareComposer();
            _fbShareComposer.AttachScreenShot();
            NPBinding.Sharing.ShowView(_fbShareComposer, FinishedSharing);
        }
        else
        {
            Debug.LogError("Device has not facebook compatibility");
            errorDialogBox_FBShare.SetActive(true);
        }
    }

    /// <summary>
    /// The result of the screenshot share is received here and ignored.
    /// </summary>
    private void FinishedSharing(eShareResult _result)
    {

    }
}
