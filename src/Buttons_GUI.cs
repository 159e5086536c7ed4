/*
 * Runs a car-selection screen drawn with immediate-mode GUI in a 1280 by 800 design layout. The
 * left and right buttons step index i through four entries of carObjects, wrapping between 0 and
 * 3, and draw the matching preview texture. On a non-wrapping step the new car is activated at
 * once inside OnGUI, and the old car is hidden on the next Update through the increment or
 * decrement flag. The next button stores the chosen car's tag as a number in PlayerPrefs and swaps
 * cameras and panels. Escape or the back button returns to MainMenu.
 */
using UnityEngine;
using System;
[Serializable]
public class Buttons_GUI : MonoBehaviour
{
    public GameObject Cam1;
    public GameObject Buttons;
    public GameObject BG;
    public GameObject Cam2;
    public bool isload1;
    public bool isload2;
    public float tame;
    public GameObject[] carObjects;
    public int i;
    public int k;
    private bool decrement;
    private bool increment;
    public Texture car_select_text;
    public Texture car_select_1;
    public Texture car_select_2;
    public Texture car_select_3;
    public Texture car_select_4;
    public GUIStyle left;
    public GUIStyle right;
    public GUIStyle next;
    public GUIStyle back;
    public int width = 1280;
    public int height = 800;
    public int vary_length_x;
    public int vary_length_y;

    public virtual void Start()
    {
        isload1 = true;
        if (Time.timeScale == 0) Time.timeScale = 1;
    }

    public virtual void Update()
    {
        // Escape is ignored until isload2 is set, which happens once tame has run past one second
        // while isload1 holds.
        if (Input.GetKey(KeyCode.Escape) && isload2) Application.LoadLevel("MainMenu");
        if (isload1)
        {
            tame += Time.deltaTime;
            if (tame > 1)
            {
                isload2 = true;
                isload1 = false;
                tame = 0;
            }
        }
        // OnGUI sets these flags after i has already moved, so the car to hide is one step back:
        // i+1 after a left step, i-1 after a right step.
        if (decrement)
        {
            carObjects[i + 1].SetActive(false);
            decrement = false;
        }
        if (increment)
        {
            carObjects[i - 1].SetActive(false);
            increment = false;
        }
    }

    public virtual void OnGUI()
    {
        isload1 = true;
        AutoResize(width, height);
        GUI.DrawTexture(new Rect(-17.0f, 0, 448, 110), car_select_text);
        // Left wraps from 0 to 3, hiding car 0 and showing car 3 directly; otherwise it shows car
        // i-1 now and leaves hiding the old car to Update. For example, i=2 shows carObjects[1]
        // and sets i=1, and Update then hides carObjects[2].
        if (GUI.Button(new Rect(356, 242, 51, 61), string.Empty, left))
            if (i <= 0)
            {
                i = 3;
                carObjects[i - 3].SetActive(false);
                carObjects[i].SetActive(true);
            }
            else if (i <= 3 && i > 0)
            {
                carObjects[i - 1].SetActive(true);
                i--;
                decrement = true;
            }
        // Right mirrors left: from 3 it wraps to 0 and hides carObjects[3] directly; otherwise it
        // shows car i+1 and Update hides the previous one.
        if (GUI.Button(new Rect(964, 242, 51, 61), string.Empty, right))
            if (i >= 3)
            {
                i = 0;
                carObjects[i + 3].SetActive(false);
                carObjects[i].SetActive(true);
            }
            else if (i >= 0 && i < 3)
            {
                carObjects[i + 1].SetActive(true);
                i++;
                increment = true;
            }
        if (i == 0)
            GUI.DrawTexture(new Rect(403, 126, 568, 272), car_select_1);
        else if (i == 1)
            GUI.DrawTexture(new Rect(403, 126, 568, 272), car_select_2);
        else if (i == 2)
            GUI.DrawTexture(new Rect(403, 126, 568, 272), car_select_3);
        else if (i == 3) GUI.DrawTexture(new Rect(403, 126, 568, 272), car_select_4);
        if (GUI.Button(new Rect(1090, 730, 200, 63), string.Empty, next)) CarSelection();
        if (GUI.Button(new Rect(-7, 730, 200, 63), string.Empty, back))
            Application.LoadLevel("MainMenu");
    }

    public virtual void CarSelection()
    {
        // Only tags Car1 to Car4 map to the values 1 to 4. A car with any other tag stores
        // nothing, and the scene does not switch.
        if (carObjects[i].tag == "Car1")
        {
            PlayerPrefs.SetInt("CarSelection", 1);
            SceneLoad();
        }
        if (carObjects[i].tag == "Car2")
        {
            PlayerPrefs.SetInt("CarSelection", 2);
            SceneLoad();
        }
        if (carObjects[i].tag == "Car3")
        {
            PlayerPrefs.SetInt("CarSelection", 3);
            SceneLoad();
        }
        if (carObjects[i].tag == "Car4")
        {
            PlayerPrefs.SetInt("CarSelection", 4);
            SceneLoad();
        }
    }

    public virtual void SceneLoad()
    {
        // Hides the selection camera and buttons, shows the second camera and background, and
        // resets the load timer.
        Cam1.SetActive(false);
        Buttons.SetActive(false);
        Cam2.SetActive(true);
        BG.SetActive(true);
        isload1 = false;
        tame = 0;
    }

    public static void AutoResize(int screenWidth, int screenHeight)
    {
        // Scales the GUI matrix so that design coordinates fill the real screen. For example, a
        // 1920 by 1200 screen against 1280 by 800 gives a scale of 1.5, so the right arrow at x
        // 964 is drawn at x 1446.
        Vector2 scale = new Vector2(Screen.width / Convert.ToSingle(screenWidth),
                        Screen.height / Convert.ToSingle(screenHeight));
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scale.x, scale.y, 1));
    }
}
