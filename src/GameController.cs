/*
 * Runs one round. Start puts every enemy into the inactive pool, resets the stored score, applies
 * the saved cosmetics, arena and audio settings, and requests ads. GenerateEnemies moves a random
 * pooled enemy to the active list and calls Alive. EnemyController moves it back after Dead.
 * ChangeEnemyRate shortens the spawn interval every 30 s. HideAllEmenies runs when the player is
 * killed; it hides every enemy, and one second later GameOver records the high score and coins and
 * shows ads.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
public class GameController : MonoBehaviour
{
    /// <summary>
    /// Start fills nonActiveEnemies. GenerateEnemies and EnemyController.ResetEnemy move enemies
    /// between the two lists.
    /// </summary>
    public List<GameObject> activeEnemies = new List<GameObject>();
    public List<GameObject> nonActiveEnemies = new List<GameObject>();

    public GameObject[] enemies;

    public GameObject gameOverScreen;
    public TextMeshProUGUI gameScoreText, highScoreText, coinsText;
    int coins;

    public Sprite[] backGroundSprits;
    public Image bg;
    public TextMeshProUGUI score;

    /// <summary>
    /// Counts ChangeEnemyRate calls. Values 0, 1 and 2 or more select intervals of 0.55, 0.40 and
    /// 0.25 s.
    /// </summary>
    private int EnemyRate;
    public GameObject[] hat_Items, shirt_Items, shoes_Items, hair_Items, face_Items, glasses_Items;

    public AudioSource audioSource, audioSource_BG;
    void Start()
    {
        for (int a = 0; a < enemies.Length; a++)
        {
            nonActiveEnemies.Add(enemies[a]);
            enemies[a].GetComponent<EnemyController>().isActive = false;
        }

        EnemyRate = 0;
        PlayerPrefs.SetInt("Score", 0);
        InvokeRepeating("GenerateEnemies", 5, 0.65f);

        // Saved indexes pick which cosmetic to show. A missing key reads 0, the first item.
        hat_Items[PlayerPrefs.GetInt("Hats")].SetActive(true);
        glasses_Items[PlayerPrefs.GetInt("Glasses")].SetActive(true);
        shirt_Items[PlayerPrefs.GetInt("Shirts")].SetActive(true);
        face_Items[PlayerPrefs.GetInt("Face")].SetActive(true);

        Invoke("ChangeEnemyRate", 30);

        // If no arena is saved, index 1 is used.
        bg.sprite = backGroundSprits[PlayerPrefs.GetInt("SelectedArena", 1)];

       

            // Only the stored values 1 and 0 enable or disable the source. Any other value leaves
            // the state set in the scene.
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
        GoogleAd.Instance.RequestInterstitial();
        GoogleAd.Instance.RequestBanner();
       
    }

    private void Update()
    {
        score.text = "Score: " + PlayerPrefs.GetInt("Score");
    }

    private void GenerateEnemies()
    {
        if (nonActiveEnemies.Count > 0)
        {
            // With int bounds, Random.Range excludes the maximum, so it returns an index from 0 to
            // Count-1.
            int activeEnemy = Random.Range(0, nonActiveEnemies.Count);
            activeEnemies.Add(nonActiveEnemies[activeEnemy]);
            nonActiveEnemies.RemoveAt(activeEnemy);

            // The enemy just added is the last item of activeEnemies.
            activeEnemies[activeEnemies.Count - 1].GetComponent<EnemyController>().isActive = true;
            activeEnemies[activeEnemies.Count - 1].GetComponent<EnemyController>().Alive();

        }
    }

    /// <summary>
    /// Timeline: spawns start at 5 s every 0.65 s, then every 0.55 s from 30 s, 0.40 s from 60 s
    /// and 0.25 s from 90 s. After 90 s no further change is scheduled. Each new rate first fires 1
    /// s after the switch.
    /// </summary>
    private void ChangeEnemyRate()
    {
        CancelInvoke("GenerateEnemies");

        if (EnemyRate == 0)
        {
            InvokeRepeating("GenerateEnemies", 1, 0.55f);
            Invoke("ChangeEnemyRate", 30);
        }
        else if (EnemyRate == 1)
        {
            InvokeRepeating("GenerateEnemies", 1, 0.40f);

            Invoke("ChangeEnemyRate", 30);
        }
        else if (EnemyRate >= 2)
        {
            InvokeRepeating("GenerateEnemies", 1, 0.25f);
        }
        EnemyRate++;
    }

    public void HideAllEmenies()
    {
        for (int a=0; a<enemies.Length;a++)
        {
            enemies[a].SetActive(false);
        }
        Invoke("GameOver", 1);
    }

    private void GameOver()
    {
        gameOverScreen.SetActive(true);

        if (PlayerPrefs.GetInt("Score") > PlayerPrefs.GetInt("HighScore", 0))
            PlayerPrefs.SetInt("HighScore", PlayerPrefs.GetInt("Score"));

        // Integer division: a score of 250 gives 2, so Coins is 40 and TotalCoins grows by 40. Any
        // score under 100 gives 0.
        coins = PlayerPrefs.GetInt("Score") / 100;

        PlayerPrefs.SetInt("Coins", coins*20);
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + PlayerPrefs.GetInt("Coins"));
        gameScoreText.text = string.Empty + PlayerPrefs.GetInt("Score");
        highScoreText.text = string.Empty + PlayerPrefs.GetInt("HighScore");
        coinsText.text = string.Empty + PlayerPrefs.GetInt("Coins");

        // Shows the loaded interstitial, then requests the next one.
        GoogleAd.Instance.showInterstitial();
        GoogleAd.Instance.RequestInterstitial();
        GoogleAd.Instance.BannerShow();
    }
}
