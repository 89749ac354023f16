/*
 * Draws the level-select map for whichever of four animal modes SelectGameMode.selectedObject
 * names, using immediate-mode GUI on a 1024x768 design canvas stretched to the screen. Level 1 of
 * every mode can always be clicked. Levels 2 to 5 read PlayerPrefs keys of the form LevelA_N,
 * where A is the mode plus one and N is the level: a key of 1 draws an unlocked button and a key
 * of 0 draws a lock button. Clicking an unlocked level stores its number in the static
 * seletedLevel and loads ObjectiveScene, where LevelsActive reads it and writes those same keys.
 * The back button returns to SelectObjective.
 */
using UnityEngine;

public class LevelMapScript : MonoBehaviour
{
    /// <summary>
    /// Per-axis ratio of the real screen to the design canvas, recomputed on every OnGUI call. For
    /// example, a 2048x1536 screen gives (2, 2, 1), so a 114-unit button is drawn 228 pixels wide.
    /// </summary>
    private Vector3 scale;
    private GUISkin skin;
    public GUIStyle stylebackGround;
    public GUIStyle btnBack;
    /// <summary>
    /// Styles for the five unlocked level buttons, one per position on the map. UnlockLevel1 is
    /// drawn unconditionally in every mode because level 1 has no key.
    /// </summary>
    public GUIStyle UnlockLevel1;
    public GUIStyle UnlockLevel2;
    public GUIStyle UnlockLevel3;
    public GUIStyle UnlockLevel4;
    public GUIStyle UnlockLevel5;
    /// <summary>
    /// Style for the narrower 79x114 button drawn in a locked slot. It shares the x and y of the
    /// unlocked button it replaces.
    /// </summary>
    public GUIStyle LockLevel;
    /// <summary>
    /// Level number 1 to 5 chosen on the map. It is static so it keeps its value through the scene
    /// load, and LevelsActive reads it in ObjectiveScene. It holds only the level; the mode stays
    /// in SelectGameMode.selectedObject, so both are needed to pick a level object.
    /// </summary>
    public static int seletedLevel;
    /// <summary>
    /// Set once in Start. Every click sends it a message by name, so each click needs a Sound
    /// object to exist in the scene.
    /// </summary>
    Sound sound;
    bool callOnce = false;

    /// <summary>
    /// Design canvas size. All Rect coordinates in this class are in these units, and the scale
    /// matrix built in OnGUI maps them to the screen.
    /// </summary>
    private float originalWidth = 1024.0f;
    private float originalHeight = 768.0f;
    // Use this for initialization
    void Start()
    {
        callOnce = false;
        // Looked up by type rather than assigned in the Inspector, so it finds whichever Sound
        // component exists when this scene starts.
        sound = FindObjectOfType(typeof(Sound)) as Sound;
    }

    void OnGUI()
    {
        // Width and height are scaled independently, so on a screen that is not 4:3 the buttons
        // stretch rather than letterbox.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        // The previous matrix is saved here and restored at the end of OnGUI, so other GUI code is
        // not drawn with this scale.
        var svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);	// Scaled UI

        // The background is drawn first so that the buttons drawn after it appear on top.
        GUI.Box(new Rect(0, 0, originalWidth, originalHeight), string.Empty, stylebackGround);
        #region Rabbit
        // At most one of the four mode checks matches. A selectedObject outside 0 to 3 draws only
        // the background and the back button.
        if (SelectGameMode.selectedObject == 0)
        {
            // OnGUI runs once for each GUI event, so this message is logged several times per
            // frame.
            Debug.Log("Rabbit");
            LevelRABBIT();
        }
        #endregion
        #region Zebra
        if (SelectGameMode.selectedObject == 1)
        {
            Debug.Log("Zebra");
            LevelZEBRA();
        }
        #endregion
        #region Fox
        if (SelectGameMode.selectedObject == 2)
        {
            Debug.Log("Fox");
            LevelFOX();
        }
        #endregion
        #region Bear
        if (SelectGameMode.selectedObject == 3)
        {
            Debug.Log("Bear");
            LevelBEAR();
        }
        #endregion



        #region button
        // The back button sits at y = 384 + 240 = 624 canvas units, at the bottom left of the map.
        if (GUI.Button(new Rect(40, (originalHeight / 2) + 240, 158, 101), string.Empty, btnBack))
        {
            sound.SendMessage("Play_FxSound");
            Application.LoadLevel("SelectObjective");
        }
        #endregion
        GUI.matrix = svMat;
    }
    /// <summary>
    /// Draws the Rabbit map (mode 0), which reads keys Level1_2 to Level1_5. The Active region
    /// draws unlocked buttons when a key is 1, and the Lock region draws lock buttons at the same
    /// spots when it is 0. A stored value other than 0 or 1 leaves that slot empty.
    /// </summary>
    void LevelRABBIT()
    {
        #region Active

        // Level 1 needs no key, so it is always playable.
        if (GUI.Button(new Rect(100, 110, 114, 114), string.Empty, UnlockLevel1))
        {
            // The level number is stored before LoadLevel so that ObjectiveScene can read it when
            // it starts.
            seletedLevel = 1;
            sound.SendMessage("Play_FxSound");
            Application.LoadLevel("ObjectiveScene");
        }
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install every level from 2
        // upward shows as locked.
        if (PlayerPrefs.GetInt("Level1_2") == 1)
        {
            // Slot 2 is at x 20, y = 384 - 30 = 354.
            if (GUI.Button(new Rect(20, (originalHeight / 2) - 30, 114, 114), string.Empty, UnlockLevel2))
            {
                seletedLevel = 2;
                sound.SendMessage("Play_FxSound");
                Application.LoadLevel("ObjectiveScene");
            }
        }

        if (PlayerPrefs.GetInt("Level1_3") == 1)
        {
            // Slot 3 is at y = 384 - 110 = 274. Slots 4 and 5 follow at y = 334 and y = 294,
            // moving rightward across the map.
            if (GUI.Button(new Rect(300, (originalHeight / 2) - 110, 114, 114), string.Empty, UnlockLevel3))
            {
                seletedLevel = 3;
                sound.SendMessage("Play_FxSound");
                Application.LoadLevel("ObjectiveScene");
            }
        }


        if (PlayerPrefs.GetInt("Level1_4") == 1)
        {
            if (GUI.Button(new Rect(600, (originalHeight / 2) - 50, 114, 114), string.Empty, UnlockLevel4))
            {
                seletedLevel = 4;
                sound.SendMessage("Play_FxSound");
                Application.LoadLevel("ObjectiveScene");
            }
        }


        if (PlayerPrefs.GetInt("Level1_5") == 1)
        {
            if (GUI.Button(new Rect(870, (originalHeight / 2) - 90, 114, 114), string.Empty, UnlockLevel5))
            {
                seletedLevel = 5;
                sound.SendMessage("Play_FxSound");
                Application.LoadLevel("ObjectiveScene");
            }
        }

        #endregion
        #region Lock

        // Lock buttons are 79 wide against 114 for unlocked ones, and their click handlers are
        // empty, so a locked slot is visible but does nothing when clicked.
        if (PlayerPrefs.GetInt("Level1_2") == 0)
        {
            if (GUI.Button(new Rect(20, (originalHeight / 2) - 30, 79, 114), string.Empty, LockLevel))
            {

            }
        }

        if (PlayerPrefs.GetInt("Level1_3") == 0)
        {
            if (GUI.Button(new Rect(300, (originalHeight / 2) - 110, 79, 114), string.Empty, LockLevel))
            {

            }
        }



        if (PlayerPrefs.GetInt("Level1_4") == 0)
        {
            if (GUI.Button(new Rect(600, (originalHeight / 2) - 50, 79, 114), string.Empty, LockLevel))
            {

            }
        }

        if (PlayerPrefs.GetInt("Level1_5") == 0)
        {
            if (GUI.Button(new Rect(870, (originalHeight / 2) - 90, 79, 114), string.Empty, LockLevel))
            {

            }
        }
        #endregion
    }
    /// <summary>
    /// Zebra map (mode 1), reading keys Level2_2 to Level2_5. The layout, sizes and lock logic are
    /// the same as LevelRABBIT.
    /// </summary>
    void LevelZEBRA()
    {
        #region Active

        // Every mode sets the same values 1 to 5 here, so seletedLevel alone does not tell the
        // modes apart.
        if (GUI.Button(new Rect(100, 110, 114, 114), string.Empty, UnlockLevel1))
        {
            seletedLevel = 1;
            sound.SendMessage("Play_FxSound");
            Application.LoadLevel("ObjectiveScene");
        }
        if (PlayerPrefs.GetInt("Level2_2") == 1)
        {
            if (GUI.Button(new Rect(20, (originalHeight / 2) - 30, 114, 114), string.Empty, UnlockLevel2))
            {
                seletedLevel = 2;
                sound.SendMessage("Play_FxSound");
                Application.LoadLevel("ObjectiveScene");
            }
        }

        if (PlayerPrefs.GetInt("Level2_3") == 1)
        {
            if (GUI.Button(new Rect(300, (originalHeight / 2) - 110, 114, 114), string.Empty, UnlockLevel3))
            {
                seletedLevel = 3;
                sound.SendMessage("Play_FxSound");
                Application.LoadLevel("ObjectiveScene");
            }
        }


        if (PlayerPrefs.GetInt("Level2_4") == 1)
        {
            if (GUI.Button(new Rect(600, (originalHeight / 2) - 50, 114, 114), string.Empty, UnlockLevel4))
            {
                seletedLevel = 4;
                sound.SendMessage("Play_FxSound");
                Application.LoadLevel("ObjectiveScene");
            }
        }


        if (PlayerPrefs.GetInt("Level2_5") == 1)
        {
            if (GUI.Button(new Rect(870, (originalHeight / 2) - 90, 114, 114), string.Empty, UnlockLevel5))
            {
                seletedLevel = 5;
                sound.SendMessage("Play_FxSound");
                Application.LoadLevel("ObjectiveScene");
            }
        }

        #endregion
        #region Lock
        if (PlayerPrefs.GetInt("Level2_2") == 0)
        {
            if (GUI.Button(new Rect(20, (originalHeight / 2) - 30, 79, 114), string.Empty, LockLevel))
            {

            }
        }

        if (PlayerPrefs.GetInt("Level2_3") == 0)
        {
            if (GUI.Button(new Rect(300, (originalHeight / 2) - 110, 79, 114), string.Empty, LockLevel))
            {

            }
        }



        if (PlayerPrefs.GetInt("Level2_4") == 0)
        {
            if (GUI.Button(new Rect(600, (originalHeight / 2) - 50, 79, 114), string.Empty, LockLevel))
            {

            }
        }

        if (PlayerPrefs.GetInt("Level2_5") == 0)
        {
            if (GUI.Button(new Rect(870, (originalHeight / 2) - 90, 79, 114), string.Empty, LockLevel))
            {

            }
        }
        #endregion
    }
    /// <summary>
    /// Fox map (mode 2), reading keys Level3_2 to Level3_5, with the same positions as the other
    /// maps.
    /// </summary>
    void LevelFOX()
    {
        #region Active

        if (GUI.Button(new Rect(100, 110, 114, 114), string.Empty, UnlockLevel1))
        {
            seletedLevel = 1;
            sound.SendMessage("Play_FxSound");
            Application.LoadLevel("ObjectiveScene");
        }
        if (PlayerPrefs.GetInt("Level3_2") == 1)
        {
            if (GUI.Button(new Rect(20, (originalHeight / 2) - 30, 114, 114), string.Empty, UnlockLevel2))
            {
                seletedLevel = 2;
                sound.SendMessage("Play_FxSound");
                Application.LoadLevel("ObjectiveScene");
            }
        }

        if (PlayerPrefs.GetInt("Level3_3") == 1)
        {
            if (GUI.Button(new Rect(300, (originalHeight / 2) - 110, 114, 114), string.Empty, UnlockLevel3))
            {
                seletedLevel = 3;
                sound.SendMessage("Play_FxSound");
                Application.LoadLevel("ObjectiveScene");
            }
        }


        if (PlayerPrefs.GetInt("Level3_4") == 1)
        {
            if (GUI.Button(new Rect(600, (originalHeight / 2) - 50, 114, 114), string.Empty, UnlockLevel4))
            {
                seletedLevel = 4;
                sound.SendMessage("Play_FxSound");
                Application.LoadLevel("ObjectiveScene");
            }
        }


        if (PlayerPrefs.GetInt("Level3_5") == 1)
        {
            if (GUI.Button(new Rect(870, (originalHeight / 2) - 90, 114, 114), string.Empty, UnlockLevel5))
            {
                seletedLevel = 5;
                sound.SendMessage("Play_FxSound");
                Application.LoadLevel("ObjectiveScene");
            }
        }

        #endregion
        #region Lock
        if (PlayerPrefs.GetInt("Level3_2") == 0)
        {
            if (GUI.Button(new Rect(20, (originalHeight / 2) - 30, 79, 114), string.Empty, LockLevel))
            {

            }
        }

        if (PlayerPrefs.GetInt("Level3_3") == 0)
        {
            if (GUI.Button(new Rect(300, (originalHeight / 2) - 110, 79, 114), string.Empty, LockLevel))
            {

            }
        }



        if (PlayerPrefs.GetInt("Level3_4") == 0)
        {
            if (GUI.Button(new Rect(600, (originalHeight / 2) - 50, 79, 114), string.Empty, LockLevel))
            {

            }
        }

        if (PlayerPrefs.GetInt("Level3_5") == 0)
        {
            if (GUI.Button(new Rect(870, (originalHeight / 2) - 90, 79, 114), string.Empty, LockLevel))
            {

            }
        }
        #endregion
    }
    /// <summary>
    /// Bear map (mode 3), reading keys Level4_2 to Level4_5, with the same positions as the other
    /// maps.
    /// </summary>
    void LevelBEAR()
    {
        #region Active

        if (GUI.Button(new Rect(100, 110, 114, 114), string.Empty, UnlockLevel1))
        {
            seletedLevel = 1;
            sound.SendMessage("Play_FxSound");
            Application.LoadLevel("ObjectiveScene");
        }
        if (PlayerPrefs.GetInt("Level4_2") == 1)
        {
            if (GUI.Button(new Rect(20, (originalHeight / 2) - 30, 114, 114), string.Empty, UnlockLevel2))
            {
                seletedLevel = 2;
                sound.SendMessage("Play_FxSound");
                Application.LoadLevel("ObjectiveScene");
            }
        }

        if (PlayerPrefs.GetInt("Level4_3") == 1)
        {
            if (GUI.Button(new Rect(300, (originalHeight / 2) - 110, 114, 114), string.Empty, UnlockLevel3))
            {
                seletedLevel = 3;
                sound.SendMessage("Play_FxSound");
                Application.LoadLevel("ObjectiveScene");
            }
        }


        if (PlayerPrefs.GetInt("Level4_4") == 1)
        {
            if (GUI.Button(new Rect(600, (originalHeight / 2) - 50, 114, 114), string.Empty, UnlockLevel4))
            {
                seletedLevel = 4;
                sound.SendMessage("Play_FxSound");
                Application.LoadLevel("ObjectiveScene");
            }
        }


        if (PlayerPrefs.GetInt("Level4_5") == 1)
        {
            if (GUI.Button(new Rect(870, (originalHeight / 2) - 90, 114, 114), string.Empty, UnlockLevel5))
            {
                seletedLevel = 5;
                sound.SendMessage("Play_FxSound");
                Application.LoadLevel("ObjectiveScene");
            }
        }

        #endregion
        #region Lock
        if (PlayerPrefs.GetInt("Level4_2") == 0)
        {
            if (GUI.Button(new Rect(20, (originalHeight / 2) - 30, 79, 114), string.Empty, LockLevel))
            {

            }
        }

        if (PlayerPrefs.GetInt("Level4_3") == 0)
        {
            if (GUI.Button(new Rect(300, (originalHeight / 2) - 110, 79, 114), string.Empty, LockLevel))
            {

            }
        }



        if (PlayerPrefs.GetInt("Level4_4") == 0)
        {
            if (GUI.Button(new Rect(600, (originalHeight / 2) - 50, 79, 114), string.Empty, LockLevel))
            {

            }
        }

        if (PlayerPrefs.GetInt("Level4_5") == 0)
        {
            if (GUI.Button(new Rect(870, (originalHeight / 2) - 90, 79, 114), string.Empty, LockLevel))
            {

            }
        }
        #endregion
    }
    /// <summary>
    /// Writes 0 to all sixteen level keys, four per mode. This returns every map to the state where
    /// only level 1 shows an unlocked button and the other slots show lock buttons.
    /// </summary>
    void ResetPrefernces()
    {
        PlayerPrefs.SetInt("Level1_2", 0);
        PlayerPrefs.SetInt("Level1_3", 0);
        PlayerPrefs.SetInt("Level1_4", 0);
        PlayerPrefs.SetInt("Level1_5", 0);

        PlayerPrefs.SetInt("Level2_2", 0);
        PlayerPrefs.SetInt("Level2_3", 0);
        PlayerPrefs.SetInt("Level2_4", 0);
        PlayerPrefs.SetInt("Level2_5", 0);

        PlayerPrefs.SetInt("Level3_2", 0);
        PlayerPrefs.SetInt("Level3_3", 0);
        PlayerPrefs.SetInt("Level3_4", 0);
        PlayerPrefs.SetInt("Level3_5", 0);

        PlayerPrefs.SetInt("Level4_2", 0);
        PlayerPrefs.SetInt("Level4_3", 0);
        PlayerPrefs.SetInt("Level4_4", 0);
        PlayerPrefs.SetInt("Level4_5", 0);
    }
}
