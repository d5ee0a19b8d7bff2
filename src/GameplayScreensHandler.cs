/*
 * Runs one gameplay scene. On load it activates the level stored under "SelectedLevel", resets the
 * "Task" counter to zero and calls VehicleHandler, which sets up the camera, the driven vehicle,
 * the on-screen controls and the instruction text for that level and task. Button handlers switch
 * a vehicle between driving and tool mode by making its Rigidbody kinematic and swapping control
 * panels. When a task's goal is met, TaskHandler either advances "Task" and reruns VehicleHandler
 * or, after the level's last task, calls LevelDidCompleted. The pause, complete and fail screens
 * slow Time.timeScale to 0.01, and the static methods reach the scene object through Instance.
 */
using EZCameraShake;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public class GameplayScreensHandler : MonoBehaviour
{
    public GameObject PauseScreen;
    public GameObject GCScreen;
    public GameObject GFScreen;
    public GameObject RandomCardScreen;
    /// <summary>
    /// Slots are fixed: 0 goes with the crusher controls, 1 with the excavator controls, 2 is
    /// driven in level 2's second task, 3 with the truck lift controls and 4 with the blader
    /// controls. CarControlDeActive expects every entry to carry an RCC_CarControllerV3.
    /// </summary>
    public GameObject[] Vehicles;
    /// <summary>
    /// Indexed by the "SelectedLevel" value, and only that entry is activated, in Awake.
    /// </summary>
    public GameObject[] Levels;
    public GameObject[] Rocks;
    public GameObject[] smallRocks;
    public GameObject[] RailwayTracks;
    public GameObject[] ExplosionParticles;
    public GameObject CrusherObj;
    public GameObject ExcavatorHand;
    public GameObject ExcavatorHook;
    public GameObject Blader1;
    public GameObject Blader2;
    public GameObject CrusherButton;
    public GameObject BladerButton;
    public GameObject LifterButton;
    public GameObject TruckLiftButton;
    public GameObject VehicleControlButton;
    public GameObject TruckLifterControl;
    public GameObject ExcavatorControl1;
    public GameObject ExcavatorControl2;
    public GameObject ExcavatorControlHook;
    public GameObject ExcavatorControlButton;
    public GameObject VehicleControlsObj;
    public GameObject CrushControl;
    public GameObject BladeerControl;
    public GameObject ExcavatorPosition;
    public GameObject CurrentVehicle;
    public GameObject MainCamera;
    public Text LevelInfoText;
    public GameObject LevelInfoTextObj;
    public GameObject AreaRailsOne;
    public GameObject AreaRailTwo;
    public GameObject CharacterJoyStick;
    public GameObject Character;
    public GameObject ExplosionCollider;
    public GameObject ExplodeButton;
    public GameObject ExplosiveSite;
    public GameObject RoughAreaObj;
    public GameObject BigRocksParent;
    public GameObject BombParent;
    /// <summary>
    /// These static flags are set by the button handlers below and are not read anywhere in this
    /// class.
    /// </summary>
    public static bool BladerRotate = false;
    public static bool ObitCamCheck;
    public static bool Pick, Drop;

    /// <summary>
    /// Level index read once in Awake. It selects the branch taken in VehicleHandler and in
    /// TaskHandler.
    /// </summary>
    private int LevelCheck;
    /// <summary>
    /// Copy of the "Task" value, taken each time TaskHandler advances it.
    /// </summary>
    private int currentTask;
    /// <summary>
    /// TaskChecker compares this static count with the number of children under RoughAreaObj.
    /// </summary>
    public static int countMarkers;
    /// <summary>
    /// Counts DropBomb calls. The third call schedules the next task.
    /// </summary>
    private int BombDropCount;
    private bool MarkersConfirm;
    
    
    


    /// <summary>
    /// Assigned in Start. The static methods dereference it, so calling them before Start has run
    /// throws a NullReferenceException.
    /// </summary>
    public static GameplayScreensHandler Instance;
    /// <summary>
    /// Exactly one of these two flags is true at a time. CameraChange flips them, starting in the
    /// RCC camera mode.
    /// </summary>
    bool RccCam = true;
    bool AimCam;
    /// <summary>
    /// When true, a completed level first shows RandomCardScreen, and GiftDidGivenNonStatic then
    /// moves on to the complete screen.
    /// </summary>
    public bool GiveCardOnLevelComplete;

    /// <summary>
    /// Passed to CameraShaker.ShakeOnce in ExplosionButton with a fade-in time of zero.
    /// </summary>
    public float Magnitude = 2f, Roughness = 10f, FadeOutTime = 5f;
    /// <summary>
    /// Awake runs before Start, so the level is active and control is taken from every vehicle
    /// before VehicleHandler hands it to the single vehicle for the current task.
    /// PlayerPrefs.GetInt returns 0 for a missing key, so the first level loads by default.
    /// </summary>
    void Awake()
    {
        LevelCheck = PlayerPrefs.GetInt("SelectedLevel");
        Levels[LevelCheck].SetActive(true);
        CarControlDeActive();
    }
    void Start()
    {
        Instance = this;
        // Screens left unassigned are looked up by name. GameObject.Find only returns active
        // objects, so a screen looked up this way must start active, and it is hidden just below.
        if (PauseScreen == null) { PauseScreen = GameObject.Find("PauseScreen"); }
        if (GCScreen == null) { GCScreen = GameObject.Find("GameCompleteScreen"); }
        if (GFScreen == null) { GFScreen = GameObject.Find("GameFailScreen"); }
        if (GCScreen != null) { GCScreen.SetActive(false); }
        if (PauseScreen != null) { PauseScreen.SetActive(false); }
        if (GFScreen != null) { GFScreen.SetActive(false); }
        
        // The task counter is reset on every scene load, so a restart begins at the first task.
        // This must happen before VehicleHandler reads it.
        PlayerPrefs.SetInt("Task", 0);
        VehicleHandler();

    }
    /// <summary>
    /// Sets the time scale to 0.01 rather than 0, so the scene crawls instead of stopping. The ad
    /// is shown only when the pause screen was hidden, but the time scale is set on every press.
    /// </summary>
    public void PauseButtonPressed()
    {
        Time.timeScale = 0.01f;

        if (!PauseScreen.activeSelf)
        {
            PauseScreen.SetActive(true);
             AdInitializer.ShowGamePausedAdd();
        }

    }
    /// <summary>
    /// Restores normal speed and hides the pause screen if it is showing.
    /// </summary>
    public void ResumeButtonPressed()
    {
        Time.timeScale = 1f;
        if (PauseScreen.activeSelf == true)
        {
            PauseScreen.SetActive(false);
        }
    }
    /// <summary>
    /// Slows time, then routes either through the card screen or straight to the complete screen.
    /// </summary>
    public static void LevelDidCompleted()
    {
        Time.timeScale = 0.01f;
        if (Instance.GiveCardOnLevelComplete)
        {
            Instance.RandomCardScreen.SetActive(true);
        }
        else
        {
            ShowLevelCompleteScreen();
        }
        
    }
    /// <summary>
    /// The activeSelf guard keeps a repeated call from unlocking twice or showing a second ad. A
    /// level is unlocked only when the player beats the highest unlocked one. For example, with
    /// UnlockedLevelsCount 3, SelectedLevel 2 and TotalLevels 5, the check 3 == 3 &amp;&amp; 3 &lt;
    /// 5 raises the count to 4. Replaying level 0 gives 1 != 3, so nothing changes.
    /// </summary>
    public static void ShowLevelCompleteScreen()
    {
        if (!Instance.GCScreen.activeSelf)
        {
            int UnLockedLevels = PlayerPrefs.GetInt("UnlockedLevelsCount");
            int currentLevel = PlayerPrefs.GetInt("SelectedLevel");
            int totalLEvels = PlayerPrefs.GetInt("TotalLevels");
            if (currentLevel + 1 == UnLockedLevels && currentLevel + 1 < totalLEvels)
            {
                PlayerPrefs.SetInt("UnlockedLevelsCount", UnLockedLevels + 1);
            }
            Instance.GCScreen.SetActive(true);
             AdInitializer.ShowGameCompleteScreenAdd();

        }
    }

    /// <summary>
    /// Instance wrappers around the static methods, for callers that need an instance method, such
    /// as UI events.
    /// </summary>
    public void LevelDidCompletedNonStatic()
    {
        LevelDidCompleted();
    }
 /// <summary>
 /// Closes the card screen and shows the complete screen, which finishes the path that
 /// LevelDidCompleted began.
 /// </summary>
 public void GiftDidGivenNonStatic()
    {
        Debug.Log("Gift Did Given Non Static");
        RandomCardScreen.SetActive(false);
        ShowLevelCompleteScreen();
    }
    public void LevelDidFailedNonStatic()
    {
        LevelDidFailed();
    }

    /// <summary>
    /// The guard means the time scale and the ad are handled only when the fail screen first
    /// appears.
    /// </summary>
    public static void LevelDidFailed()
    {
        if (!Instance.GFScreen.activeSelf)
        {
            Instance.GFScreen.SetActive(true);
            Time.timeScale = 0.01f;
             AdInitializer.ShowGameFaillScreenAdd();
        }
            
    }

    /// <summary>
    /// The time scale is reset before loading so the reloaded "Gameplay" scene does not start at
    /// 0.01. Start then resets "Task".
    /// </summary>
    public void RestartButtonPressed()
    {
        Time.timeScale = 1f;
        MASHApplication.LoadLevel("Gameplay");
    }
    public void HomeButtonPressed()
    {

        Time.timeScale = 1f;
        MASHApplication.LoadLevel("LevelSelection");
        AdInitializer.ShowBackToMainMenuScreenAdd();
    }
    /// <summary>
    /// Advances only while levels remain. With TotalLevels 5 and SelectedLevel 4, the test 4 &lt; 4
    /// fails and the last level is replayed. It then reloads through RestartButtonPressed.
    /// </summary>
    public void NextLevelButtonPressed()
    {
        int currentLevel = PlayerPrefs.GetInt("SelectedLevel");
        int totalLeves = PlayerPrefs.GetInt("TotalLevels");
        if (currentLevel < totalLeves - 1 )
        {
            PlayerPrefs.SetInt("SelectedLevel", currentLevel + 1);
        }
        RestartButtonPressed();
    }

    /// <summary>
    /// Freezes the slot 1 vehicle so it stays put while its arm panels are in use. Level 0's second
    /// task shows the hook panel, and every other case shows the second arm panel.
    /// VehicleControlling reverses this when CurrentVehicle is named "Excavator".
    /// </summary>
    public void ExcavatorControlling()
    {
        if(LevelCheck==0 && PlayerPrefs.GetInt("Task") == 1)
          {
          Vehicles[1].GetComponent<Rigidbody>().isKinematic = true;
            ExcavatorControl1.SetActive(true);
            ExcavatorControlHook.SetActive(true);
            VehicleControlButton.SetActive(true);
            VehicleControlsObj.SetActive(false);
            ExcavatorControlButton.SetActive(false);
        
        }
        else
        {
        Vehicles[1].GetComponent<Rigidbody>().isKinematic = true;
            ExcavatorControl1.SetActive(true);
            ExcavatorControl2.SetActive(true);
                VehicleControlButton.SetActive(true);
                VehicleControlsObj.SetActive(false);
                ExcavatorControlButton.SetActive(false);
        }

    }
    /// <summary>
    /// Freezes slot 0 and turns the crusher's capsule collider into a trigger before showing the
    /// crush panel.
    /// </summary>
    public void CrushOn()
    {
        Vehicles[0].GetComponent<Rigidbody>().isKinematic = true;
        CrusherObj.GetComponent<CapsuleCollider>().isTrigger = true ;

        CrushControl.SetActive(true);
        VehicleControlButton.SetActive(true);
            VehicleControlsObj.SetActive(false);
            CrusherButton.SetActive(false);

    }

    public static bool CrusherRotate=false;
    /// <summary>
    /// Plays the AudioSource on the object named "Driller", which is looked up by name on every
    /// call. CrusherControlOff stops it.
    /// </summary>
    public void CrusherControlOn()
    {
        CrusherRotate = true;

        GameObject.Find("Driller").GetComponent<AudioSource>().Play();

    }
    public void CrusherControlOff()
    {
        CrusherRotate = false;
        GameObject.Find("Driller").GetComponent<AudioSource>().Stop();
    }
    public void BladerOn()
    {
        BladerRotate = true; 

    }
    public void BladerOff()
    {

        BladerRotate = false;
    }
    /// <summary>
    /// Freezes slot 4 and swaps the driving panel for the blader panel.
    /// </summary>
    public void BladerControlling()
    {
        Vehicles[4].GetComponent<Rigidbody>().isKinematic = true;

        BladeerControl.SetActive(true);
        VehicleControlButton.SetActive(true);
            VehicleControlsObj.SetActive(false);
            BladerButton.SetActive(false);
    }
    /// <summary>
    /// Freezes slot 1 but shows the same CrushControl panel and hides the same CrusherButton as
    /// CrushOn.
    /// </summary>
    public void LifterControlling()
    {
        Vehicles[1].GetComponent<Rigidbody>().isKinematic = true;
        CrushControl.SetActive(true);
        VehicleControlButton.SetActive(true);
            VehicleControlsObj.SetActive(false);
            CrusherButton.SetActive(false);

    }
    /// <summary>
    /// Freezes slot 3 and shows the truck lift panel.
    /// </summary>
    public void TruckBackControl()
    {
        Vehicles[3].GetComponent<Rigidbody>().isKinematic = true;
        TruckLifterControl.SetActive(true);
        VehicleControlButton.SetActive(true);
            VehicleControlsObj.SetActive(false);
            TruckLiftButton.SetActive(false);
    }
    /// <summary>
    /// Leaves tool mode for the current vehicle by matching its GameObject name exactly against
    /// "RockBreaker", "Truck", "Excavator" and "Blading". It restores the Rigidbody to
    /// non-kinematic and swaps the panels back. Any other name changes nothing.
    /// </summary>
    public void VehicleControlling()
    {
        if(CurrentVehicle.name =="RockBreaker")
        {
            Vehicles[0].GetComponent<Rigidbody>().isKinematic = false;
            CrushControl.SetActive(false);
            VehicleControlButton.SetActive(false);
            VehicleControlsObj.SetActive(true);
            CrusherButton.SetActive(true);
        }
        if (CurrentVehicle.name == "Truck")
        {
            Vehicles[3].GetComponent<Rigidbody>().isKinematic = false;
            TruckLifterControl.SetActive(false);
            VehicleControlButton.SetActive(false);
            VehicleControlsObj.SetActive(true);
            TruckLiftButton.SetActive(true);
        }
        if(CurrentVehicle.name =="Excavator")
        {
            Vehicles[1].GetComponent<Rigidbody>().isKinematic = false;
            ExcavatorControlButton.SetActive(true);
            VehicleControlButton.SetActive(false);
            VehicleControlsObj.SetActive(true);
            ExcavatorControl1.SetActive(false);
            ExcavatorControl2.SetActive(false);
            ExcavatorControlHook.SetActive(false);

        }
        if(CurrentVehicle.name=="Blading")
        {
            Vehicles[4].GetComponent<Rigidbody>().isKinematic = false;
            BladeerControl.SetActive(false);
            VehicleControlButton.SetActive(false);
            VehicleControlsObj.SetActive(true);
            BladerButton.SetActive(true);
        }
    }
    /// <summary>
    /// Moves the camera from SmoothFollow onto the object named "MainCamFollow". The parent must be
    /// set before the camera copies its pose. The parent is then moved to ExplosiveSite, so the
    /// camera views the blast from there. Bombs and big rocks are hidden, particles and the shake
    /// are started, and TaskHandler runs 3 s later, which completes level 1 because its "Task" is
    /// already 2.
    /// </summary>
    public void ExplosionButton()
    {
            MainCamera.GetComponent<CameraShaker>().enabled = true;
        MainCamera.GetComponent<SmoothFollow>().enabled = false;
        ExplodeButton.SetActive(false);
        MainCamera.transform.parent = GameObject.Find("MainCamFollow").transform;
        MainCamera.transform.position = MainCamera.transform.parent.position;
        MainCamera.transform.rotation = MainCamera.transform.parent.rotation;
            MainCamera.transform.parent.position = ExplosiveSite.transform.position;
            MainCamera.transform.parent.rotation = ExplosiveSite.transform.rotation;
            BombParent.SetActive(false);
            for (int i = 0; i < ExplosionParticles.Length; i++)
            {
                ExplosionParticles[i].SetActive(true);
            }
            CameraShaker.Instance.ShakeOnce(Magnitude, Roughness, 0, FadeOutTime);

            BigRocksParent.SetActive(false);
            Invoke("TaskHandler", 3f);
    }
    void ParticlesRock()
    {
           
    
    }
    void ParticlesCutter()
    {

    } 
    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Sets up the current level and "Task" pair. Each branch points the RCC camera and the
    /// DragMouseOrbit target at one vehicle, keeps the orbit camera off, gives that vehicle control
    /// and shows instruction text that DeActiveText hides a few seconds later. Any pair without a
    /// branch changes nothing.
    /// </summary>
    void VehicleHandler()
    {
        switch(LevelCheck)
        {
            case 0:
                // Level 0, first task: the slot 3 vehicle drives with the railway tracks and the
                // first rail area shown.
                if(PlayerPrefs.GetInt("Task")==0)
                {
                    for(int i=0;i<RailwayTracks.Length;i++)
                    {
                        RailwayTracks[i].SetActive(true);
                    }
                    MainCamera.GetComponent<RCC_Camera>().playerCar = Vehicles[3].transform;
                    MainCamera.GetComponent<DragMouseOrbit>().target = Vehicles[3].transform;
                    MainCamera.GetComponent<DragMouseOrbit>().enabled= false;
                    Vehicles[3].GetComponent<RCC_CarControllerV3>().canControl = true; 
                    AreaRailsOne.SetActive(true);
                    TruckLiftButton.SetActive(true);
                    CurrentVehicle = Vehicles[3];
                    LevelInfoText.text = "Throw Tracks on the target Point";

                    LevelInfoTextObj.SetActive(true);
                    
                    Invoke("DeActiveText", 3f);
                }
                if (PlayerPrefs.GetInt("Task") == 1)
                {

                    // playerCar is cleared and the camera is placed at the "MainCamPos" child of
                    // slot 1 before SetPlayerCar, so the camera starts from that spot. Slot 3 is
                    // then hidden, and the second rail area replaces the first.
                    MainCamera.GetComponent<RCC_Camera>().playerCar = null;
                    MainCamera.transform.position = Vehicles[1].transform.Find("MainCamPos").position;
                    MainCamera.GetComponent<RCC_Camera>().SetPlayerCar(Vehicles[1]);
                    MainCamera.GetComponent<DragMouseOrbit>().target = Vehicles[1].transform;
                    MainCamera.GetComponent<DragMouseOrbit>().enabled = false;
                    Vehicles[3].GetComponent<RCC_CarControllerV3>().canControl = false; //Truck
                    Vehicles[1].GetComponent<RCC_CarControllerV3>().canControl = true; //ExcavatorHand
                    AreaRailTwo.SetActive(true);
                    AreaRailsOne.SetActive(false);
                    CurrentVehicle = Vehicles[1];
                    ExcavatorHand.SetActive(false);
                    ExcavatorHook.SetActive(true);
                    TruckLifterControl.SetActive(false);
                    VehicleControlButton.SetActive(false);
                    VehicleControlsObj.SetActive(true);
                    TruckLiftButton.SetActive(false);
                    ExcavatorControlButton.SetActive(true);
                    LevelInfoText.text = "Move Tracks on the target Point";
                    Vehicles[3].SetActive(false);
                    LevelInfoTextObj.SetActive(true);
                   
                    Invoke("DeActiveText", 3f);
                }
                break;
            case 1:
                // Level 1, first task: the slot 0 vehicle is driven with the crusher button
                // available.
                if(PlayerPrefs.GetInt("Task")==0)
                {
                    MainCamera.GetComponent<RCC_Camera>().SetPlayerCar(Vehicles[0]);
                    MainCamera.GetComponent<DragMouseOrbit>().target = Vehicles[0].transform;
                    MainCamera.GetComponent<DragMouseOrbit>().enabled = false;
                    Vehicles[0].GetComponent<RCC_CarControllerV3>().canControl = true;
                    CrusherButton.SetActive(true);
                    CurrentVehicle = Vehicles[0];
                    LevelInfoText.text = "Crush The Stones With Crusher";
                    LevelInfoTextObj.SetActive(true);
                    Invoke("DeActiveText", 3f);
                }
                if(PlayerPrefs.GetInt("Task")==1)
                {

                    // Level 1, second task: vehicle driving ends. The RCC camera gives way to
                    // SmoothFollow and the on-foot character, its joystick and the bombs appear.
                    // The third DropBomb call advances the task, and this text stays for 4 s.
                    MainCamera.GetComponent<RCC_Camera>().enabled = false;
                    MainCamera.GetComponent<SmoothFollow>().enabled = true;
                    MainCamera.GetComponent<DragMouseOrbit>().enabled = false;
                    Vehicles[0].GetComponent<RCC_CarControllerV3>().canControl = false;
                    VehicleControlsObj.SetActive(false);
                    VehicleControlButton.SetActive(false);
                    CrusherButton.SetActive(false);
                    CrushControl.SetActive(false);
                    Vehicles[0].SetActive(false);
                    Character.SetActive(true)  ;  
                   CharacterJoyStick.SetActive(true);
                    BombParent.SetActive(true);
                    LevelInfoText.text = "Plot Mines on target to destroy Big Rocks";
                    LevelInfoTextObj.SetActive(true);
                    Invoke("DeActiveText", 4f);
                }
                if(PlayerPrefs.GetInt("Task")==2)
                {
                    // Level 1, third task: only the explosion collider and the text change, so the
                    // character setup from the previous task stays in place. ExplosionButton
                    // finishes the level.
                    ExplosionCollider.SetActive(true)  ;
                    LevelInfoText.text = "Get away from big rocks Explode from a distance";
                    LevelInfoTextObj.SetActive(true);
                    Invoke("DeActiveText", 3f);
                }

                break;
            case 2:
                if (PlayerPrefs.GetInt("Task") == 0)
                {
                    // Level 2, first task: the rocks are shown and the slot 4 vehicle is driven
                    // with the blader button.
                    for(int i=0; i<Rocks.Length; i++)
                    {
                        Rocks[i].SetActive(true);
                    }
                    MainCamera.GetComponent<RCC_Camera>().SetPlayerCar(Vehicles[4]);
                    MainCamera.GetComponent<DragMouseOrbit>().target = Vehicles[4].transform;
                    MainCamera.GetComponent<DragMouseOrbit>().enabled = false;
                    Vehicles[4].GetComponent<RCC_CarControllerV3>().canControl = true;
                    BladerButton.SetActive(true);
                    CurrentVehicle = Vehicles[4];
                    LevelInfoText.text = "Use Blader to Destroy Medium Sized Rocks";
                    LevelInfoTextObj.SetActive(true);
                    Invoke("DeActiveText", 3f);
                }
                if(PlayerPrefs.GetInt("Task") == 1)
                {
                    // Level 2, second task: control moves from slot 4 to slot 2 and RoughAreaObj
                    // is shown. TaskChecker ends this task.
                    MainCamera.GetComponent<RCC_Camera>().SetPlayerCar(Vehicles[2]);
                    MainCamera.GetComponent<DragMouseOrbit>().target = Vehicles[2].transform;
                    MainCamera.GetComponent<DragMouseOrbit>().enabled = false;
                    Vehicles[4].GetComponent<RCC_CarControllerV3>().canControl = false;
                    Vehicles[2].GetComponent<RCC_CarControllerV3>().canControl = true;
                    RoughAreaObj.SetActive(true);
                    BladerButton.SetActive(false);
                    VehicleControlButton.SetActive(false);
                    VehicleControlsObj.SetActive(true);
                    CurrentVehicle = Vehicles[2];
                    BladerButton.SetActive(false);
                    BladeerControl.SetActive(false);
                    Vehicles[4].SetActive(false);
                    LevelInfoText.text = "Use Road Roller to level the area";
                    LevelInfoTextObj.SetActive(true);
                    Invoke("DeActiveText", 3f);
                }
                break;
            case 3:
                // Level 3, first task: the slot 3 vehicle is driven.
                if (PlayerPrefs.GetInt("Task") == 0)
                {
                    MainCamera.GetComponent<RCC_Camera>().SetPlayerCar(Vehicles[3]);
                    MainCamera.GetComponent<DragMouseOrbit>().target = Vehicles[3].transform;
                    MainCamera.GetComponent<DragMouseOrbit>().enabled = false;
                    Vehicles[3].GetComponent<RCC_CarControllerV3>().canControl = true;
                    BladerButton.SetActive(false);
                    CurrentVehicle = Vehicles[3];
                    LevelInfoText.text = "Use Truck to throw grain sand in the area";
                    LevelInfoTextObj.SetActive(true);
                    Invoke("DeActiveText", 3f);
                }
                if (PlayerPrefs.GetInt("Task") == 1)
                {

                    // Same handover from slot 3 to slot 1 as in level 0's second task, except that
                    // the rail areas are left untouched.
                    MainCamera.GetComponent<RCC_Camera>().playerCar = null;
                    MainCamera.transform.position = Vehicles[1].transform.Find("MainCamPos").position;
                    MainCamera.GetComponent<RCC_Camera>().SetPlayerCar(Vehicles[1]);
                    MainCamera.GetComponent<DragMouseOrbit>().target = Vehicles[1].transform;
                    MainCamera.GetComponent<DragMouseOrbit>().enabled = false;
                    Vehicles[3].GetComponent<RCC_CarControllerV3>().canControl = false; //Truck
                    Vehicles[1].GetComponent<RCC_CarControllerV3>().canControl = true; //ExcavatorHand

                    CurrentVehicle = Vehicles[1];
                    ExcavatorHand.SetActive(false);
                    ExcavatorHook.SetActive(true);
                    TruckLifterControl.SetActive(false);
                    VehicleControlButton.SetActive(false);
                    VehicleControlsObj.SetActive(true);
                    TruckLiftButton.SetActive(false);
                    ExcavatorControlButton.SetActive(true);
                    LevelInfoText.text = "Set Side Railing in the area";
                    Vehicles[3].SetActive(false);
                    LevelInfoTextObj.SetActive(true);
                   
                    Invoke("DeActiveText", 3f);
                }

                break;
            case 4:
                if (PlayerPrefs.GetInt("Task") == 0)
                {

                    // Level 4 has one task, driven with the slot 1 vehicle and its hook.
                    MainCamera.GetComponent<RCC_Camera>().SetPlayerCar(Vehicles[1]);
                    MainCamera.GetComponent<DragMouseOrbit>().target = Vehicles[1].transform;
                    MainCamera.GetComponent<DragMouseOrbit>().enabled = false;

                    Vehicles[1].GetComponent<RCC_CarControllerV3>().canControl = true; //ExcavatorHand

                    ExcavatorHand.SetActive(false);
                    ExcavatorHook.SetActive(true);

                    CurrentVehicle = Vehicles[1];
                    ExcavatorControlButton.SetActive(true);
                    LevelInfoText.text = "Set Middle rail patches in the area";
                    LevelInfoTextObj.SetActive(true);

                    Invoke("DeActiveText", 3f);
                }

                break;

        }

    }
    /// <summary>
    /// Each level has a last task index: 1 for levels 0, 2 and 3, and 2 for level 1. Below that
    /// index "Task" is incremented and VehicleHandler sets up the next task. At the last index the
    /// level completes. For example, in level 1 calls move "Task" from 0 to 1 to 2, and the next
    /// call completes the level. Level 4 completes only while "Task" is 0. This method is also
    /// called through Invoke by name, so renaming it breaks those calls.
    /// </summary>
    public void TaskHandler()
    {
        if(LevelCheck==0)
        {
            Debug.Log("Level 1 task calls");
            if (PlayerPrefs.GetInt("Task") < 1)
            {

               
                PlayerPrefs.SetInt("Task", PlayerPrefs.GetInt("Task") + 1);
                currentTask = PlayerPrefs.GetInt("Task");
                VehicleHandler();
            }
            else
            {
                LevelDidCompleted();
            }
       
        }
        if(LevelCheck==1)
        {
            if (PlayerPrefs.GetInt("Task") < 2)
            {
                
                PlayerPrefs.SetInt("Task", PlayerPrefs.GetInt("Task") + 1);
                currentTask = PlayerPrefs.GetInt("Task");
                VehicleHandler();
            }
            else
            {
                LevelDidCompleted();
            }
        }
        if (LevelCheck == 2)
        {
            if (PlayerPrefs.GetInt("Task") < 1)
            {
               
                PlayerPrefs.SetInt("Task", PlayerPrefs.GetInt("Task") + 1);
                currentTask = PlayerPrefs.GetInt("Task");
                VehicleHandler();
            }
            else
            {
                LevelDidCompleted();
            }
        }
        if (LevelCheck == 3)
        {
            if (PlayerPrefs.GetInt("Task") < 1)
            {
               
                PlayerPrefs.SetInt("Task", PlayerPrefs.GetInt("Task") + 1);
                currentTask = PlayerPrefs.GetInt("Task");
                VehicleHandler();
            }
            else
            {
                LevelDidCompleted();
            }
        }
        if (LevelCheck == 4)
        {
            if (PlayerPrefs.GetInt("Task") == 0)
            {
                
                LevelDidCompleted();
            }
        }

    }
    /// <summary>
    /// Takes control from every vehicle. Called in Awake, before VehicleHandler grants control to
    /// one.
    /// </summary>
    void CarControlDeActive()
    {
        for(int i = 0; i < Vehicles.Length; i++)
        {
            Vehicles[i].GetComponent<RCC_CarControllerV3>().canControl = false;
        }
    }
    /// <summary>
    /// Because exactly one flag is true, each press switches modes. From the starting RCC mode, the
    /// first press enables DragMouseOrbit and disables RCC_Camera, and the next press reverses
    /// that.
    /// </summary>
    public void CameraChange()
    {
        if (!RccCam)
        {
            RccCam = true;
            AimCam = false;
            RccCamFunction();
        }
        else if (!AimCam)
        {
            RccCam = false;
            AimCam = true;
            AimCamFuncion();
        }
    }

    void RccCamFunction()
    {
        if (RccCam)
        {
            MainCamera.GetComponent<RCC_Camera>().enabled = true;
            MainCamera.GetComponent<DragMouseOrbit>().enabled = false;
        }
    }
    void AimCamFuncion()
    {
        if (AimCam)
        {
            MainCamera.GetComponent<RCC_Camera>().enabled = false;
            MainCamera.GetComponent<DragMouseOrbit>().enabled = true;
        }
    }


    public void OrbitCamOn()
    {
        ObitCamCheck = true;
    }
    public void OrbitCamOff()
    {
        ObitCamCheck = false;
    }
    /// <summary>
    /// Turns the RCC camera on without changing the mode flags or the orbit camera.
    /// </summary>
    void ActiveRcc()
    {
        MainCamera.GetComponent<RCC_Camera>().enabled=true;
    }
    /// <summary>
    /// Target of the delayed Invoke calls that hide the instruction text.
    /// </summary>
    void DeActiveText()
    {
        LevelInfoTextObj.SetActive(false);
    }
    public void PickBomb()
    {
        Pick = true;
    }
    /// <summary>
    /// BombDropCount is never reset, so only the third drop schedules TaskHandler, 2 s later, and
    /// later drops do nothing more.
    /// </summary>
    public void DropBomb()
    {
        Drop = true;
        BombDropCount++;
        if(BombDropCount==3)
        {
            Invoke("TaskHandler", 2f);
        }
    }
    /// <summary>
    /// Completes the rough-area task once countMarkers equals the number of RoughAreaObj children.
    /// For example, with 5 children, a call made when countMarkers is 5 runs TaskHandler 4 s later.
    /// Any call while the two differ does nothing.
    /// </summary>
    public void TaskChecker()
    {
        Debug.Log("countMarkers count isssss "+ countMarkers);
        Debug.Log("childCount count is "+RoughAreaObj.transform.childCount);

        if (countMarkers==RoughAreaObj.transform.childCount)
        {
            Debug.Log("countMarkers count is " + countMarkers);
            Invoke("TaskHandler", 4f);
        }
    }
}
