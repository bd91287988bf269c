/*
 * Turns taps and clicks into shots for a two-gun shooter. Start resets the round and schedules
 * GameStart five seconds later; until then, or once playerDie is set, Update ignores all input.
 * Each touch that begins (at most two are read per frame), or a left click when no finger is down,
 * becomes a world point, and a 2D point query finds the box collider under it. The collider's tag
 * and name choose which arm turns and which gun sprites are shown. The EnemyController on that
 * box's first child decides whether the shot kills, costs a life, or does nothing, and the third
 * lost life sets playerDie.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Unity serializes the public fields, and Update reads those it uses without checking them, so
/// each one must be assigned before GameStart opens input.
/// </summary>
public class InputController : MonoBehaviour
{

    private Vector3 fingerPos;
    public GameObject playerHead;
    public GameObject playerDeathBody;
    public GameObject playerLeftArm;
    public GameObject playerRightArm;
    /// <summary>
    /// Set by the third miss in Update or by PlayerDie. Once true, Update returns at its first
    /// check, so no later touch or click is read. Setting it in Update does not swap any body
    /// parts; only PlayerDie does that.
    /// </summary>
    public bool playerDie = false;
    public GameObject playerBloodLeft;
    public GameObject playerBloodRight;
    public GameObject rightArm;
    public GameObject leftArm;
    /// <summary>
    /// Flash prefabs are cloned at the matching anchor's position and then parented to it, so a
    /// flash follows its anchor for its half-second life.
    /// </summary>
    public GameObject muzzelFlashLeft, muzzelFlashRight;
    public GameObject rightGunFlashPos, leftGunFlashPos;
    public GameObject wrongHit;
    /// <summary>
    /// Needs at least three entries. A miss count of n switches on entries 0 to n-1, and this class
    /// never switches them off again.
    /// </summary>
    public GameObject[] liveSign;
    /// <summary>
    /// Misses this round, reset by Start. Only the values 1, 2 and 3 change anything. Two missing
    /// touches in the frame that reaches 3 can push it to 4, which matches no branch.
    /// </summary>
    private int liveCounter = 0;
    /// <summary>
    /// Each gun and its fade copy are always given the same sprite in the same step, so they never
    /// show different poses.
    /// </summary>
    public SpriteRenderer leftFadeGun, rightFadeGun;
    public SpriteRenderer leftGun, rightGun;
    /// <summary>
    /// Indices 0, 1 and 2 are the poses for top, middle and bottom boxes. Index 3 is the pose given
    /// to the other gun when a single input fires, so each array needs at least four sprites.
    /// </summary>
    public Sprite[] leftGunPositions;
    public Sprite[] rightGunPositions;
    /// <summary>
    /// Holds the last point query between frames, but it is only read right after it is set in the
    /// same branch.
    /// </summary>
    private RaycastHit2D hit;
    public GameObject gameController;
    public AudioSource audioSource;
    public AudioClip shoot_Sound;
    private bool gameStart = false;
    /// <summary>
    /// Holds the x screen positions of the two touches read this frame. A zero means that slot was
    /// not recorded, because the loop only writes a slot for a touch that began while two or more
    /// fingers are down. The array is zeroed again after every frame that has touches.
    /// </summary>
    private float[] t;
    void Start()
    {
        // Start clears every piece of round state, so a scene reload begins with no misses, no
        // death and input closed.
        liveCounter = 0;
        t = new float[2] { 0, 0 };
        playerDie = false;
        gameStart = false;
        // Invoke runs on scaled time, so if a paused scale of 0 were left over, the five-second
        // delay below would never finish and input would stay closed.
        Time.timeScale = 1;
        playerLeftArm.SetActive(true);
        playerRightArm.SetActive(true);
        playerHead.SetActive(true);
        // Opens input five seconds after Start by calling GameStart through its name string.
        // Renaming that method would silently stop input from ever opening.
        Invoke("GameStart", 5);
    }

    void Update()
    {
        // Both flags gate all input. Before GameStart runs, and after a death, taps and clicks are
        // dropped, not queued.
        if (playerDie || !gameStart)
            return;

        // Touch input takes priority. A mouse click is only checked in frames with no finger on
        // the screen, so the two paths never fire in the same frame.
        if (Input.touchCount > 0)
        {
            // The full touch count, including fingers that are only held, drives the one- or
            // two-finger arm logic. A held finger plus a new tap therefore counts as two fingers.
            int noOfFingers = Input.touchCount;
            // Only the first two touches are read. For example, with three fingers down the loop
            // runs for i = 0 and 1, and the third is ignored.
            for (int i = 0; i < Mathf.Min(noOfFingers, 2); i++)
            {
                // Only a touch in its first frame fires, so holding or dragging a finger does not
                // repeat the shot.
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    Vector3 fingerPos = Input.GetTouch(i).position;
                    // Touch positions are screen pixels. The world point takes the camera's z,
                    // which the 2D query ignores but the wrongHit spawn below drops.
                    Vector3 wp = Camera.main.ScreenToWorldPoint(fingerPos);
                    // The object follows every processed tap or click, including one later skipped
                    // by the same-side check.
                    this.transform.position = wp;
                    // A zero direction turns the ray into a point query, which returns the
                    // collider overlapping the tapped point.
                    hit = Physics2D.Raycast(wp, Vector2.zero);

                    if (noOfFingers > 1)
                    {
                        // Records this touch's x only when two or more fingers are down. The slot
                        // for the second touch stays 0 while i is 0, so the check below can only
                        // pass at i = 1.
                        t[i] = Input.GetTouch(i).position.x;
                        // Screen.width / 2 is integer division. On a 1080-pixel screen the split
                        // is 540. Touches at x = 600 and 900 are both right of it, so the second
                        // one is skipped. Touches at 300 and 900 are on different halves, so both
                        // fire. A touch exactly at 540 is on neither side, so it never triggers
                        // the skip.
                        if ((t[0] > Screen.width / 2 && t[1] > Screen.width / 2) || (t[0] < Screen.width / 2 && t[1] < Screen.width / 2))
                        {
                            // A zero slot means no x was recorded this frame, for example when
                            // touch 0 was only held. Without this check, an unrecorded slot would
                            // look like a touch on the left half.
                            if (t[0] != 0 && t[1] != 0)
                            {
                                // This break skips the later touches of the frame, while the
                                // reset of t below still runs for the next frame.
                                break;
                            }
                        }
                    }

                    // A box tagged Right turns the left arm and fires the left gun; the Left tag
                    // below mirrors this with the right arm.
                    if (hit.collider.tag == "Right")
                    {
                        // The box name picks the aim height. Here top gives the left arm +35
                        // degrees, mid gives 5, and bottom gives -35.
                        if (hit.collider.name == "Right_Box_top")
                        {
                            // With one finger the shot also resets the right side: the right arm
                            // goes to 65 degrees and the right gun to sprite 3. With two fingers
                            // that side is left alone, so the other finger's shot can keep its own
                            // pose.
                            if (noOfFingers == 1)
                            {
                                // Quaternion.Euler sets an absolute z rotation, not an added one,
                                // so repeated taps on the same box leave the arm at the same
                                // angle.
                                leftArm.transform.rotation = Quaternion.Euler(0, 0, 35);
                                rightArm.transform.rotation = Quaternion.Euler(0, 0, 65);
                                rightGun.sprite = rightGunPositions[3];
                                rightFadeGun.sprite = rightGunPositions[3];
                            }
                            else if (noOfFingers > 1)
                            {
                                // With two fingers down only the firing arm turns, because the
                                // other touch this frame may be aiming the right arm.
                                leftArm.transform.rotation = Quaternion.Euler(0, 0, 35);
                            }
                            // The box's first child must carry an EnemyController. There are three
                            // outcomes: active and its die object not yet showing means a kill;
                            // inactive means a miss; active but already dying means no sound and
                            // no lost life, though the arm, sprite and flash steps still run.
                            if (hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive && !(hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().die.activeInHierarchy))
                            {
                                audioSource.PlayOneShot(shoot_Sound);
                                // Dead is only called while die is inactive in the hierarchy, so a
                                // second tap on a dying enemy does not call it again.
                                hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().Dead();

                            }
                            else if (!hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive)
                            {
                                // Spawns the miss marker at the tapped point with z forced to 0,
                                // not the camera depth carried in wp.
                                Instantiate(wrongHit, new Vector3(wp.x, wp.y, 0), Quaternion.identity);
                                audioSource.PlayOneShot(shoot_Sound);
                                // Each miss adds one. The cascade below then shows one marker per
                                // miss, so the count and the visible markers stay in step.
                                liveCounter++;
                                // The branches re-activate earlier markers as well, so the right
                                // number shows even if one was turned off elsewhere. For example,
                                // a count of 2 switches on entries 0 and 1.
                                if (liveCounter == 1)
                                {
                                    liveSign[0].SetActive(true);
                                }
                                else if (liveCounter == 2)
                                {
                                    liveSign[0].SetActive(true);
                                    liveSign[1].SetActive(true);
                                }
                                else if (liveCounter == 3)
                                {
                                    liveSign[0].SetActive(true);
                                    liveSign[1].SetActive(true);
                                    liveSign[2].SetActive(true);
                                    // The third miss only sets the flag. Update then refuses input
                                    // from the next frame on, but the second touch in this same
                                    // frame is still processed.
                                    playerDie = true;
                                }
                            }
                            // Restarts the arm animation from its first frame, with normalized
                            // time 0, on every shot. Layer -1 lets Animator pick the first layer
                            // holding that state, so rapid taps replay it from the start.
                            leftArm.GetComponent<Animator>().Play("PlayerArm_Anim", -1, 0f);
                            // Sprite 0 of the left set matches the top box; mid uses 1 and bottom
                            // uses 2.
                            leftGun.sprite = leftGunPositions[0];
                            leftFadeGun.sprite = leftGunPositions[0];

                        }
                        else if (hit.collider.name == "Right_Box_mid")
                        {
                            // Same steps as the top box, but the left arm is held at 5 degrees and
                            // the left gun uses sprite 1.
                            if (noOfFingers == 1)
                            {
                                leftArm.transform.rotation = Quaternion.Euler(0, 0, 5);
                                rightArm.transform.rotation = Quaternion.Euler(0, 0, 65);
                                rightGun.sprite = rightGunPositions[3];
                                rightFadeGun.sprite = rightGunPositions[3];
                            }
                            else if (noOfFingers > 1)
                            {
                                leftArm.transform.rotation = Quaternion.Euler(0, 0, 5);
                            }

                            if (hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive && !(hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().die.activeInHierarchy))
                            {
                                audioSource.PlayOneShot(shoot_Sound);
                                hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().Dead();

                            }
                            else if (!hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive)
                            {

                                // Here the sound plays before the marker spawns; the top box does
                                // it in the other order. Both happen in the same frame either way.
                                audioSource.PlayOneShot(shoot_Sound);
                                Instantiate(wrongHit, new Vector3(wp.x, wp.y, 0), Quaternion.identity);
                                liveCounter++;
                                if (liveCounter == 1)
                                {
                                    liveSign[0].SetActive(true);
                                }
                                else if (liveCounter == 2)
                                {
                                    liveSign[0].SetActive(true);
                                    liveSign[1].SetActive(true);
                                }
                                else if (liveCounter == 3)
                                {
                                    liveSign[0].SetActive(true);
                                    liveSign[1].SetActive(true);
                                    liveSign[2].SetActive(true);
                                    playerDie = true;
                                }
                            }

                            leftArm.GetComponent<Animator>().Play("PlayerArm_Anim", -1, 0f);
                            leftGun.sprite = leftGunPositions[1];
                            leftFadeGun.sprite = leftGunPositions[1];
                        }
                        else if (hit.collider.name == "Right_Box_bottom")
                        {
                            // The bottom box tilts the left arm down to -35 degrees and shows the
                            // left gun's sprite 2.
                            if (noOfFingers == 1)
                            {
                                leftArm.transform.rotation = Quaternion.Euler(0, 0, -35);
                                rightArm.transform.rotation = Quaternion.Euler(0, 0, 65);
                                rightGun.sprite = rightGunPositions[3];
                                rightFadeGun.sprite = rightGunPositions[3];
                            }
                            else if (noOfFingers > 1)
                            {
                                leftArm.transform.rotation = Quaternion.Euler(0, 0, -35);

                            }
                            // Same three-way enemy check as the other boxes. An active enemy whose
                            // die object already shows gets neither a kill nor a penalty.
                            if (hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive && !(hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().die.activeInHierarchy))
                            {
                                audioSource.PlayOneShot(shoot_Sound);
                                hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().Dead();

                            }
                            else if (!hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive)
                            {
                                audioSource.PlayOneShot(shoot_Sound);
                                Instantiate(wrongHit, new Vector3(wp.x, wp.y, 0), Quaternion.identity);
                                liveCounter++;
                                if (liveCounter == 1)
                                {
                                    liveSign[0].SetActive(true);
                                }
                                else if (liveCounter == 2)
                                {
                                    liveSign[0].SetActive(true);
                                    liveSign[1].SetActive(true);
                                }
                                else if (liveCounter == 3)
                                {
                                    liveSign[0].SetActive(true);
                                    liveSign[1].SetActive(true);
                                    liveSign[2].SetActive(true);
                                    playerDie = true;
                                }
                            }

                            leftArm.GetComponent<Animator>().Play("PlayerArm_Anim", -1, 0f);

                            // The sprite is set after the enemy check, so a miss still leaves the
                            // gun aimed at the tapped row.
                            leftGun.sprite = leftGunPositions[2];
                            leftFadeGun.sprite = leftGunPositions[2];
                        }

                        // The flash runs for any collider tagged Right, even one whose name
                        // matches none of the three boxes. In that case no arm or sprite changes,
                        // but a flash still shows.
                        GameObject leftFlash = (GameObject)Instantiate(muzzelFlashLeft, leftGunFlashPos.transform.position, Quaternion.identity);
                        // Parenting after spawning keeps the flash at the anchor's world position
                        // while tying it to the anchor's later moves.
                        leftFlash.transform.parent = leftGunFlashPos.transform;
                        // Each flash is removed half a second after it spawns, so taps faster than
                        // that leave several flashes alive at once.
                        Destroy(leftFlash, 0.5f);


                    }
                    else if (hit.collider.tag == "Left")
                    {
                        // The mirror of the Right boxes: the right arm aims, and the left arm is
                        // pushed to -65 degrees with gun sprite 3 on single-finger shots.
                        if (hit.collider.name == "Left_Box_top")
                        {

                            if (noOfFingers == 1)
                            {
                                // The angles are mirrored from the Right side: top is -35 here
                                // against +35 there, so the right arm's up and down have the
                                // opposite sign.
                                rightArm.transform.rotation = Quaternion.Euler(0, 0, -35);
                                leftArm.transform.rotation = Quaternion.Euler(0, 0, -65);
                                leftGun.sprite = leftGunPositions[3];
                                leftFadeGun.sprite = leftGunPositions[3];
                            }
                            else if (noOfFingers > 1)
                            {
                                // With two fingers down only the right arm turns, leaving the left
                                // arm where the other touch put it.
                                rightArm.transform.rotation = Quaternion.Euler(0, 0, -35);
                            }
                            // The enemy reached is always the first child of the collider's
                            // object, never the collider itself, so the box order in the scene
                            // sets which enemy a tap reaches.
                            if (hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive && !(hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().die.activeInHierarchy))
                            {
                                audioSource.PlayOneShot(shoot_Sound);
                                hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().Dead();

                            }
                            else if (!hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive)
                            {
                                // A miss on the Left side uses the same counter and markers as the
                                // Right side, so misses from either side add up toward the
                                // three-miss limit.
                                audioSource.PlayOneShot(shoot_Sound);
                                Instantiate(wrongHit, new Vector3(wp.x, wp.y, 0), Quaternion.identity);
                                liveCounter++;
                                if (liveCounter == 1)
                                {
                                    liveSign[0].SetActive(true);
                                }
                                else if (liveCounter == 2)
                                {
                                    liveSign[0].SetActive(true);
                                    liveSign[1].SetActive(true);
                                }
                                else if (liveCounter == 3)
                                {
                                    liveSign[0].SetActive(true);
                                    liveSign[1].SetActive(true);
                                    liveSign[2].SetActive(true);
                                    playerDie = true;
                                }
                            }
                            // The right gun's sprites follow the same index order as the left set:
                            // 0 for top, 1 for mid, 2 for bottom.
                            rightArm.GetComponent<Animator>().Play("PlayerArm_Anim", -1, 0f);
                            rightGun.sprite = rightGunPositions[0];
                            rightFadeGun.sprite = rightGunPositions[0];
                        }
                        else if (hit.collider.name == "Left_Box_mid")
                        {
                            if (noOfFingers == 1)
                            {
                                // The mid box holds the right arm at 5 degrees, the same small
                                // tilt the Right mid box gives the left arm.
                                rightArm.transform.rotation = Quaternion.Euler(0, 0, 5);
                                leftArm.transform.rotation = Quaternion.Euler(0, 0, -65);
                                leftGun.sprite = leftGunPositions[3];
                                leftFadeGun.sprite = leftGunPositions[3];
                            }
                            else if (noOfFingers > 1)
                            {
                                rightArm.transform.rotation = Quaternion.Euler(0, 0, 5);
                            }

                            // Same kill, miss, or ignore split as every other box, read from the
                            // first child's EnemyController.
                            if (hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive && !(hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().die.activeInHierarchy))
                            {
                                audioSource.PlayOneShot(shoot_Sound);
                                hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().Dead();

                            }
                            else if (!hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive)
                            {
                                audioSource.PlayOneShot(shoot_Sound);
                                Instantiate(wrongHit, new Vector3(wp.x, wp.y, 0), Quaternion.identity);
                                liveCounter++;
                                if (liveCounter == 1)
                                {
                                    liveSign[0].SetActive(true);
                                }
                                else if (liveCounter == 2)
                                {
                                    liveSign[0].SetActive(true);
                                    liveSign[1].SetActive(true);
                                }
                                else if (liveCounter == 3)
                                {
                                    liveSign[0].SetActive(true);
                                    liveSign[1].SetActive(true);
                                    liveSign[2].SetActive(true);
                                    playerDie = true;
                                }
                            }

                            rightArm.GetComponent<Animator>().Play("PlayerArm_Anim", -1, 0f);
                            // Sprite 1 marks the middle row for the right gun.
                            rightGun.sprite = rightGunPositions[1];
                            rightFadeGun.sprite = rightGunPositions[1];

                        }
                        else if (hit.collider.name == "Left_Box_bottom")
                        {
                            if (noOfFingers == 1)
                            {
                                // The bottom box tilts the right arm to +35 degrees, the mirror of
                                // -35 on the Right bottom box.
                                rightArm.transform.rotation = Quaternion.Euler(0, 0, 35);
                                leftArm.transform.rotation = Quaternion.Euler(0, 0, -65);
                                leftGun.sprite = leftGunPositions[3];
                                leftFadeGun.sprite = leftGunPositions[3];
                            }
                            else if (noOfFingers > 1)
                            {
                                // With two fingers only the right arm reaches the bottom pose.
                                rightArm.transform.rotation = Quaternion.Euler(0, 0, 35);
                            }


                            // The same check again. A tap on an active enemy that is already dying
                            // leaves the lives unchanged.
                            if (hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive && !(hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().die.activeInHierarchy))
                            {
                                audioSource.PlayOneShot(shoot_Sound);
                                hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().Dead();

                            }
                            else if (!hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive)
                            {
                                audioSource.PlayOneShot(shoot_Sound);
                                Instantiate(wrongHit, new Vector3(wp.x, wp.y, 0), Quaternion.identity);
                                liveCounter++;
                                if (liveCounter == 1)
                                {
                                    liveSign[0].SetActive(true);
                                }
                                else if (liveCounter == 2)
                                {
                                    liveSign[0].SetActive(true);
                                    liveSign[1].SetActive(true);
                                }
                                else if (liveCounter == 3)
                                {
                                    liveSign[0].SetActive(true);
                                    liveSign[1].SetActive(true);
                                    liveSign[2].SetActive(true);
                                    // Reaching three here, like on the other boxes, ends input
                                    // from the next frame but does not hide the player's body
                                    // parts.
                                    playerDie = true;
                                }
                            }
                            // The right arm's animation restarts on every shot, whatever the
                            // outcome of the enemy check.
                            rightArm.GetComponent<Animator>().Play("PlayerArm_Anim", -1, 0f);
                            rightGun.sprite = rightGunPositions[2];
                            rightFadeGun.sprite = rightGunPositions[2];
                        }
                        // Like the left flash, this runs for any collider tagged Left, whatever
                        // its name.
                        GameObject rightFlash = (GameObject)Instantiate(muzzelFlashRight, rightGunFlashPos.transform.position, Quaternion.identity);
                        rightFlash.transform.parent = rightGunFlashPos.transform;
                        Destroy(rightFlash, 0.5f);

                    }

                }
            }
            // Clears both x slots after each frame with touches, so the same-side check only ever
            // compares touches that began in one frame.
            for (int i = 0; i < t.Length; i++)
            {
                t[i] = 0;
            }
        }

        else if (Input.GetMouseButtonDown(0))
        {
            // A click always fires as a single input: both arms and the other gun's sprite are set
            // just as for a one-finger touch, and no same-side check applies.
            Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            this.transform.position = wp;
            hit = Physics2D.Raycast(wp, Vector2.zero);

            // Only the left button's press frame fires; holding the button does not repeat the
            // shot.
            if (hit.collider.tag == "Right")
            {
                if (hit.collider.name == "Right_Box_top")
                {

                    // The mouse path has no two-finger case, so the right arm is reset to 65
                    // degrees on every Right-side click.
                    leftArm.transform.rotation = Quaternion.Euler(0, 0, 35);
                    rightArm.transform.rotation = Quaternion.Euler(0, 0, 65);
                    rightGun.sprite = rightGunPositions[3];
                    rightFadeGun.sprite = rightGunPositions[3];


                    // Same outcome rules as the touch path. Kills and misses from clicks and taps
                    // share one lives counter.
                    if (hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive && !(hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().die.activeInHierarchy))
                    {
                        audioSource.PlayOneShot(shoot_Sound);
                        hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().Dead();

                    }
                    else if (!hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive)
                    {
                        // A click miss costs a life exactly as a tap miss does, and spawns the
                        // marker at the clicked point with z set to 0.
                        audioSource.PlayOneShot(shoot_Sound);
                        Instantiate(wrongHit, new Vector3(wp.x, wp.y, 0), Quaternion.identity);
                        liveCounter++;
                        if (liveCounter == 1)
                        {
                            liveSign[0].SetActive(true);
                        }
                        else if (liveCounter == 2)
                        {
                            liveSign[0].SetActive(true);
                            liveSign[1].SetActive(true);
                        }
                        else if (liveCounter == 3)
                        {
                            liveSign[0].SetActive(true);
                            liveSign[1].SetActive(true);
                            liveSign[2].SetActive(true);
                            // After this, later clicks are dropped by the check at the top of
                            // Update.
                            playerDie = true;
                        }
                    }
                    // The arm animation restarts from frame 0 on each click, as it does on each
                    // tap.
                    leftArm.GetComponent<Animator>().Play("PlayerArm_Anim", -1, 0f);
                    leftGun.sprite = leftGunPositions[0];
                    leftFadeGun.sprite = leftGunPositions[0];
                }
                else if (hit.collider.name == "Right_Box_mid")
                {
                    // Click on the Right mid box: left arm at 5 degrees, right side reset to 65
                    // degrees and sprite 3.
                    leftArm.transform.rotation = Quaternion.Euler(0, 0, 5);
                    rightArm.transform.rotation = Quaternion.Euler(0, 0, 65);
                    rightGun.sprite = rightGunPositions[3];
                    rightFadeGun.sprite = rightGunPositions[3];

                    // Only an enemy that is active and not yet showing its die object is killed;
                    // an inactive one counts as a miss.
                    if (hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive && !(hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().die.activeInHierarchy))
                    {
                        audioSource.PlayOneShot(shoot_Sound);
                        hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().Dead();

                    }
                    else if (!hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive)
                    {
                        audioSource.PlayOneShot(shoot_Sound);
                        Instantiate(wrongHit, new Vector3(wp.x, wp.y, 0), Quaternion.identity);
                        // For example, a third miss after two earlier ones switches on all three
                        // markers and sets playerDie.
                        liveCounter++;
                        if (liveCounter == 1)
                        {
                            liveSign[0].SetActive(true);
                        }
                        else if (liveCounter == 2)
                        {
                            liveSign[0].SetActive(true);
                            liveSign[1].SetActive(true);
                        }
                        else if (liveCounter == 3)
                        {
                            liveSign[0].SetActive(true);
                            liveSign[1].SetActive(true);
                            liveSign[2].SetActive(true);
                            playerDie = true;
                        }
                    }
                    // The sprite change comes after the outcome, so the gun faces the clicked row
                    // whether the click killed, missed, or did nothing.
                    leftArm.GetComponent<Animator>().Play("PlayerArm_Anim", -1, 0f);
                    leftGun.sprite = leftGunPositions[1];
                    leftFadeGun.sprite = leftGunPositions[1];
                }
                else if (hit.collider.name == "Right_Box_bottom")
                {
                    // Click on the Right bottom box: left arm at -35 degrees.
                    leftArm.transform.rotation = Quaternion.Euler(0, 0, -35);
                    rightArm.transform.rotation = Quaternion.Euler(0, 0, 65);
                    rightGun.sprite = rightGunPositions[3];
                    rightFadeGun.sprite = rightGunPositions[3];

                    // The same check is repeated per box, so any change to the kill or miss rule
                    // must be made in all twelve copies across the touch and click paths.
                    if (hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive && !(hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().die.activeInHierarchy))
                    {
                        audioSource.PlayOneShot(shoot_Sound);
                        hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().Dead();

                    }
                    else if (!hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive)
                    {
                        audioSource.PlayOneShot(shoot_Sound);
                        Instantiate(wrongHit, new Vector3(wp.x, wp.y, 0), Quaternion.identity);
                        liveCounter++;
                        if (liveCounter == 1)
                        {
                            liveSign[0].SetActive(true);
                        }
                        else if (liveCounter == 2)
                        {
                            liveSign[0].SetActive(true);
                            liveSign[1].SetActive(true);
                        }
                        else if (liveCounter == 3)
                        {
                            liveSign[0].SetActive(true);
                            liveSign[1].SetActive(true);
                            liveSign[2].SetActive(true);
                            playerDie = true;
                        }
                    }
                    // Sprite 2 of the left set marks the bottom row.
                    leftArm.GetComponent<Animator>().Play("PlayerArm_Anim", -1, 0f);
                    leftGun.sprite = leftGunPositions[2];
                    leftFadeGun.sprite = leftGunPositions[2];
                }
                // The left flash follows every click on a Right-tagged collider.
                GameObject leftFlash = (GameObject)Instantiate(muzzelFlashLeft, leftGunFlashPos.transform.position, Quaternion.identity);
                leftFlash.transform.parent = leftGunFlashPos.transform;
                Destroy(leftFlash, 0.5f);
            }
            else if (hit.collider.tag == "Left")
            {
                // Click on a Left box: the right arm aims and the left arm is reset to -65 degrees
                // with left gun sprite 3.
                if (hit.collider.name == "Left_Box_top")
                {
                    // Right arm up at -35 degrees, the same pose a one-finger tap on this box
                    // gives.
                    rightArm.transform.rotation = Quaternion.Euler(0, 0, -35);
                    leftArm.transform.rotation = Quaternion.Euler(0, 0, -65);
                    leftGun.sprite = leftGunPositions[3];
                    leftFadeGun.sprite = leftGunPositions[3];

                    // Kill or miss is decided by the first child's EnemyController, as in the
                    // touch path.
                    if (hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive && !(hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().die.activeInHierarchy))
                    {
                        audioSource.PlayOneShot(shoot_Sound);
                        hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().Dead();

                    }
                    else if (!hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive)
                    {
                        // A click miss here feeds the same three-miss limit as every other box.
                        audioSource.PlayOneShot(shoot_Sound);
                        Instantiate(wrongHit, new Vector3(wp.x, wp.y, 0), Quaternion.identity);
                        liveCounter++;
                        if (liveCounter == 1)
                        {
                            liveSign[0].SetActive(true);
                        }
                        else if (liveCounter == 2)
                        {
                            liveSign[0].SetActive(true);
                            liveSign[1].SetActive(true);
                        }
                        else if (liveCounter == 3)
                        {
                            liveSign[0].SetActive(true);
                            liveSign[1].SetActive(true);
                            liveSign[2].SetActive(true);
                            playerDie = true;
                        }
                    }
                    // Right gun sprite 0 marks the top row.
                    rightArm.GetComponent<Animator>().Play("PlayerArm_Anim", -1, 0f);
                    rightGun.sprite = rightGunPositions[0];
                    rightFadeGun.sprite = rightGunPositions[0];
                }
                else if (hit.collider.name == "Left_Box_mid")
                {
                    // Click on the Left mid box: right arm at 5 degrees.
                    rightArm.transform.rotation = Quaternion.Euler(0, 0, 5);
                    leftArm.transform.rotation = Quaternion.Euler(0, 0, -65);
                    leftGun.sprite = leftGunPositions[3];
                    leftFadeGun.sprite = leftGunPositions[3];


                    // An active enemy that is already dying neither dies again nor costs a life.
                    if (hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive && !(hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().die.activeInHierarchy))
                    {
                        audioSource.PlayOneShot(shoot_Sound);
                        hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().Dead();

                    }
                    else if (!hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive)
                    {
                        audioSource.PlayOneShot(shoot_Sound);
                        Instantiate(wrongHit, new Vector3(wp.x, wp.y, 0), Quaternion.identity);
                        liveCounter++;
                        if (liveCounter == 1)
                        {
                            liveSign[0].SetActive(true);
                        }
                        else if (liveCounter == 2)
                        {
                            liveSign[0].SetActive(true);
                            liveSign[1].SetActive(true);
                        }
                        else if (liveCounter == 3)
                        {
                            liveSign[0].SetActive(true);
                            liveSign[1].SetActive(true);
                            liveSign[2].SetActive(true);
                            playerDie = true;
                        }
                    }

                    // The animation restart and sprite 1 follow the outcome check, whatever it
                    // was.
                    rightArm.GetComponent<Animator>().Play("PlayerArm_Anim", -1, 0f);
                    rightGun.sprite = rightGunPositions[1];
                    rightFadeGun.sprite = rightGunPositions[1];

                }
                else if (hit.collider.name == "Left_Box_bottom")
                {
                    // Click on the Left bottom box: right arm at +35 degrees.
                    rightArm.transform.rotation = Quaternion.Euler(0, 0, 35);
                    leftArm.transform.rotation = Quaternion.Euler(0, 0, -65);
                    leftGun.sprite = leftGunPositions[3];
                    leftFadeGun.sprite = leftGunPositions[3];


                    // The last copy of the enemy check; it behaves the same as all the others.
                    if (hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive && !(hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().die.activeInHierarchy))
                    {
                        audioSource.PlayOneShot(shoot_Sound);
                        hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().Dead();

                    }
                    else if (!hit.collider.gameObject.transform.GetChild(0).gameObject.GetComponent<EnemyController>().isActive)
                    {
                        audioSource.PlayOneShot(shoot_Sound);
                        Instantiate(wrongHit, new Vector3(wp.x, wp.y, 0), Quaternion.identity);
                        liveCounter++;
                        if (liveCounter == 1)
                        {
                            liveSign[0].SetActive(true);
                        }
                        else if (liveCounter == 2)
                        {
                            liveSign[0].SetActive(true);
                            liveSign[1].SetActive(true);
                        }
                        else if (liveCounter == 3)
                        {
                            liveSign[0].SetActive(true);
                            liveSign[1].SetActive(true);
                            liveSign[2].SetActive(true);
                            playerDie = true;
                        }
                    }
                    // Sprite 2 of the right set marks the bottom row.
                    rightArm.GetComponent<Animator>().Play("PlayerArm_Anim", -1, 0f);
                    rightGun.sprite = rightGunPositions[2];
                    rightFadeGun.sprite = rightGunPositions[2];
                }
                // The right flash spawns at its anchor, is parented to it, and is destroyed after
                // half a second.
                GameObject rightFlash = (GameObject)Instantiate(muzzelFlashRight, rightGunFlashPos.transform.position, Quaternion.identity);
                rightFlash.transform.parent = rightGunFlashPos.transform;
                Destroy(rightFlash, 0.5f);
            }
        }
    }

    /// <summary>
    /// Called only through the five-second Invoke in Start. It opens input and is never undone
    /// here, so only playerDie closes it again.
    /// </summary>
    void GameStart()
    {
        gameStart = true;
    }
    /// <summary>
    /// Sets the same flag the third miss sets, so input stops, and also swaps the live head and
    /// arms for the death body. Start reactivates the head and arms for a new round.
    /// </summary>
    public void PlayerDie()
    {
        playerDie = true;
        // Hiding the live parts and showing the death body happen in the same call, so no frame
        // shows both.
        playerHead.SetActive(false);
        playerDeathBody.SetActive(true);
        playerLeftArm.SetActive(false);
        playerRightArm.SetActive(false);
    }
}
