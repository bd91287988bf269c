/*
 * Controls one enemy. While it is active, it slides its local x toward ±1 from its side. While
 * inactive, it is parked at ±5. Alive starts a half-second timer that switches from the idle pose
 * to the shooting pose and lowers the score award from 4 to 0. Dead cancels the timers, plays
 * blood, adds the award to the stored "Score", and after 0.4 s hands the object back to
 * GameController's inactive list. Kill ends the player through InputController and briefly shows
 * player blood.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    #region Playr Properties
    public GameObject idel;
    public GameObject shoot;
    public GameObject die;
    public GameObject blood;
    #endregion

    #region Game Object Refrences
    public GameObject gameController;
    public GameObject inputController;
    #endregion

    #region Boolean
    public bool isActive;
    public bool left;
    public bool right;
    public bool top;
    public bool center;
    public bool bottom;
    #endregion
    
    private int counter;

    public int score;

    public AudioSource audioSource;
    public AudioClip shoot_Sound;
    void Start()
    {
        counter = 0;
        idel.SetActive(true);
        shoot.SetActive(false);
        die.SetActive(false);
        blood.SetActive(false);
    }

    void Update()
    {
        if (isActive)
        {
            // With a Lerp factor of 0.1 times timeScale, each frame covers a tenth of the
            // remaining distance, for example x 5 → 4.6 → 4.24. At timeScale 0 the enemy does not
            // move.
            if (right) transform.localPosition = new Vector3(Mathf.Lerp(transform.localPosition.x, 1.0f, 0.1f * Time.timeScale),
                transform.localPosition.y, 0.0f);
            else if (left) transform.localPosition = new Vector3(Mathf.Lerp(transform.localPosition.x, -1.0f, 0.1f * Time.timeScale),
                transform.localPosition.y, 0.0f);
        }
        else if (!isActive)
        {
            // An enemy with neither left nor right set keeps its current position.
            if (right) transform.localPosition = new Vector3(5.0f,transform.localPosition.y,0);
            else if (left) transform.localPosition = new Vector3(-5.0f, transform.localPosition.y, 0);
        }
    }

    public void Alive()
    {
        score = 4;
        counter = 0;
        idel.SetActive(true);
        shoot.SetActive(false);
        die.SetActive(false);
        blood.SetActive(false);
        // The first Timmer call comes 1 s after Alive, then one every 0.5 s until Dead calls
        // CancelInvoke.
        InvokeRepeating("Timmer", 1f, 0.5f);
    }

    public void Dead()
    {
        CancelInvoke();
        // isActive stays true for these 0.4 s, so the die and blood visuals show in place before
        // ResetEnemy pools the enemy.
        Invoke("ResetEnemy", 0.4f);
        blood.SetActive(true);
        blood.GetComponent<Animator>().Play("Blood_Anim", -1, 0.0f);
        counter=0;
        idel.SetActive(false);
        shoot.SetActive(false);
        die.SetActive(true);
        // This is the running round score that GameController shows each frame and resets at
        // start.
        PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0) + score);
    }

    private void ResetEnemy()
    {
        isActive = false;
        gameController.GetComponent<GameController>().nonActiveEnemies.Add(gameObject);
        gameController.GetComponent<GameController>().activeEnemies.Remove(gameObject);
       
    }

    
    /// <summary>
    /// Tick 1 shows the shoot pose with award 4. Ticks 2 and 3 give 3 and 2, and every later tick
    /// gives 0.
    /// </summary>
    public void Timmer()
    {
        counter++;
        if (counter == 1)
        {
            idel.SetActive(false);
            shoot.SetActive(true);
            die.SetActive(false);

            score = 4;
        }
        else if (counter == 2)
        {
            score = 3;

        }
        else if (counter == 3)
        {
            score = 2;

        }

        else if (counter >= 4)
        {
            score = 0;
        }
    }

    public void Kill()
    {
        print("Player Killed!!");
        audioSource.PlayOneShot(shoot_Sound);
        inputController.GetComponent<InputController>().PlayerDie();
        gameController.GetComponent<GameController>().HideAllEmenies();
        // Blood appears on the side opposite the enemy, so a left enemy marks the right side.
        if (left) inputController.GetComponent<InputController>().playerBloodRight.SetActive(true);
        else if (right) inputController.GetComponent<InputController>().playerBloodLeft.SetActive(true);
        Invoke("HideBlood", 0.3f);
    }

    private void HideBlood()
    {
        inputController.GetComponent<InputController>().playerBloodRight.SetActive(false);
       inputController.GetComponent<InputController>().playerBloodLeft.SetActive(false);
    }
}
