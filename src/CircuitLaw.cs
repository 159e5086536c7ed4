/*
 * Keeps a live standings panel for the player against three AI cars and sends the race result. For
 * the first second after Start, Update reads CarSelection from PlayerPrefs and picks one of four
 * setups. The rival slot matching the player's car is filled with awien and never read, and the
 * other rivals are found by name. Textures and starting rows are assigned, and one en_cond flag is
 * raised. After that, each frame scores every car as path index plus lap offset and reorders the
 * rows when the cars match a recognised order. A third counted lap by any car sends Is_Lose or
 * Is_Win to finalTouchDown.
 */
using UnityEngine;
using System;
[Serializable]
public class CircuitLaw : MonoBehaviour
{
    public GameObject rival1;
    public GameObject rival2;
    public GameObject rival3;
    public GameObject rival4;
    public GameObject user;
    public GameObject awien;
    /// <summary>
    /// These are the per-frame scores for each rival and the player, built from path index plus lap
    /// offset; a higher score ranks ahead.
    /// </summary>
    private int AI1;
    private int AI2;
    private int AI3;
    private int AI4;
    private int userProgress;
    public bool en_tame;
    public float tame;
    public bool en_control;
    public bool en_cond_1;
    public bool en_cond_2;
    public bool en_cond_3;
    public bool en_cond_4;
    public GUIStyle pos_butt1;
    public GUIStyle pos_butt2;
    public GUIStyle pos_butt3;
    public GUIStyle pos_butt4;
    public Texture razorOrange;
    public Texture hawkYellow;
    public Texture knightWhite;
    public Texture dragonRed;
    public Texture AI1_Texture;
    public Texture AI2_Texture;
    public Texture AI3_Texture;
    public Texture AI4_Texture;
    public Texture User_Texture;
    public int button_x;
    public int button_y;
    /// <summary>
    /// These are the screen y positions of the panel rows: 48, 89, 131 and 172 are first to fourth
    /// place, and pos_y5 is always the player's row.
    /// </summary>
    public int pos_y1;
    public int pos_y2;
    public int pos_y3;
    public int pos_y4;
    public int pos_y5;
    /// <summary>
    /// Lap offsets are added to each car's path progress; each Lap_ call adds 180.
    /// </summary>
    public int lapAI1;
    public int lapAI2;
    public int lapAI3;
    public int lapAI4;
    public int lapUser;
    /// <summary>
    /// These are per-car lap counts; when one reaches 3, Update sends the result message and resets
    /// it to 0.
    /// </summary>
    public int i1;
    public int i2;
    public int i3;
    public int i4;
    public int i5;
    public GameObject finalTouchDown;

    public virtual void Start()
    {
        en_tame = true;
        if (Time.timeScale == 0) Time.timeScale = 1;
    }

    public virtual void Update()
    {
        // The setup block runs every frame during the first second, not once, so the Find calls
        // and row resets repeat until tame passes 1.
        if (en_tame)
        {
            tame += Time.deltaTime;
            // In selection 1 the player drives car 1, so slot 1 holds awien and AI1 is neither
            // scored nor drawn; selections 2 to 4 follow the same pattern for their own slot.
            if (PlayerPrefs.GetInt("CarSelection") == 1)
            {
                AI2_Texture = hawkYellow;
                AI3_Texture = knightWhite;
                AI4_Texture = dragonRed;
                User_Texture = razorOrange;
                rival1 = awien;
                rival2 = GameObject.Find("Cond1RivalCarGL2");
                rival3 = GameObject.Find("Cond1RivalCarGL3");
                rival4 = GameObject.Find("Cond1RivalCarGL4");
                user = GameObject.Find("UserG1");
                pos_y2 = 48;
                pos_y3 = 89;
                pos_y4 = 131;
                pos_y5 = 172;
                en_cond_1 = true;
            }
            if (PlayerPrefs.GetInt("CarSelection") == 2)
            {
                AI1_Texture = razorOrange;
                AI3_Texture = knightWhite;
                AI4_Texture = dragonRed;
                User_Texture = hawkYellow;
                rival1 = GameObject.Find("Cond2RivalCarGL1");
                rival2 = awien;
                rival3 = GameObject.Find("Cond2RivalCarGL3");
                rival4 = GameObject.Find("Cond2RivalCarGL4");
                user = GameObject.Find("UserG2");
                pos_y1 = 48;
                pos_y3 = 89;
                pos_y4 = 131;
                pos_y5 = 172;
                en_cond_2 = true;
            }
            if (PlayerPrefs.GetInt("CarSelection") == 3)
            {
                AI1_Texture = razorOrange;
                AI2_Texture = hawkYellow;
                AI4_Texture = dragonRed;
                User_Texture = knightWhite;
                pos_y1 = 48;
                pos_y2 = 89;
                pos_y4 = 131;
                pos_y5 = 172;
                rival1 = GameObject.Find("Cond3RivalCarGL1");
                rival2 = GameObject.Find("Cond3RivalCarGL2");
                rival3 = awien;
                rival4 = GameObject.Find("Cond3RivalCarGL4");
                user = GameObject.Find("UserG3");
                en_cond_3 = true;
            }
            // Selection 4 starts AI2 in the top row and AI1 in the second, while the other setups
            // place rivals in slot order.
            if (PlayerPrefs.GetInt("CarSelection") == 4)
            {
                AI1_Texture = razorOrange;
                AI2_Texture = hawkYellow;
                AI3_Texture = knightWhite;
                User_Texture = dragonRed;
                pos_y1 = 89;
                pos_y2 = 48;
                pos_y4 = 131;
                pos_y5 = 172;
                rival1 = GameObject.Find("Cond4RivalCarGL1");
                rival2 = GameObject.Find("Cond4RivalCarGL2");
                rival3 = GameObject.Find("Cond4RivalCarGL3");
                rival4 = awien;
                user = GameObject.Find("UserG4");
                en_cond_4 = true;
            }
            if (tame > 1)
            {
                en_tame = false;
                tame = 0;
            }
        }
        // Each score is computed only for the three rivals that the active setup found.
        if (en_cond_1)
        {
            AI2 = rival2.GetComponent<AICarScriptRivalGL2>().currentPathObj + lapAI2;
            AI3 = rival3.GetComponent<AICarScriptRivalGL3>().currentPathObj + lapAI3;
            AI4 = rival4.GetComponent<AICarScriptRivalGL4>().currentPathObj + lapAI4;
        }
        if (en_cond_2)
        {
            AI1 = rival1.GetComponent<AICarScriptRivalGL1>().currentPathObj + lapAI1;
            AI3 = rival3.GetComponent<AICarScriptRivalGL3>().currentPathObj + lapAI3;
            AI4 = rival4.GetComponent<AICarScriptRivalGL4>().currentPathObj + lapAI4;
        }
        if (en_cond_3)
        {
            AI1 = rival1.GetComponent<AICarScriptRivalGL1>().currentPathObj + lapAI1;
            AI2 = rival2.GetComponent<AICarScriptRivalGL2>().currentPathObj + lapAI2;
            AI4 = rival4.GetComponent<AICarScriptRivalGL4>().currentPathObj + lapAI4;
        }
        if (en_cond_4)
        {
            AI1 = rival1.GetComponent<AICarScriptRivalGL1>().currentPathObj + lapAI1;
            AI2 = rival2.GetComponent<AICarScriptRivalGL2>().currentPathObj + lapAI2;
            AI3 = rival3.GetComponent<AICarScriptRivalGL3>().currentPathObj + lapAI3;
        }
        userProgress = user.GetComponent<CarControlScript>().currentPathObj + lapUser;
        // Only four orders are recognised, each a cyclic rotation of the starting order; any other
        // order, or a tie (the comparisons are strict), leaves the rows as they were. For example,
        // in setup 1 with userProgress 200, AI2 150, AI3 100 and AI4 50, the second branch
        // matches, putting the player at 48 and AI2, AI3 and AI4 at 89, 131 and 172.
        if (en_cond_1)
            if (AI2 > AI3 && AI3 > AI4 && AI4 > userProgress)
            {
                pos_y2 = 48;
                pos_y3 = 89;
                pos_y4 = 131;
                pos_y5 = 172;
            }
            else if (userProgress > AI2 && AI2 > AI3 && AI3 > AI4)
            {
                pos_y2 = 89;
                pos_y3 = 131;
                pos_y4 = 172;
                pos_y5 = 48;
            }
            else if (AI4 > userProgress && userProgress > AI2 && AI2 > AI3)
            {
                pos_y2 = 131;
                pos_y3 = 172;
                pos_y4 = 48;
                pos_y5 = 89;
            }
            else if (AI3 > AI4 && AI4 > userProgress && userProgress > AI2)
            {
                pos_y2 = 172;
                pos_y3 = 48;
                pos_y4 = 89;
                pos_y5 = 131;
            }
        if (en_cond_2)
            if (AI1 > AI3 && AI3 > AI4 && AI4 > userProgress)
            {
                pos_y1 = 48;
                pos_y3 = 89;
                pos_y4 = 131;
                pos_y5 = 172;
            }
            else if (userProgress > AI1 && AI1 > AI3 && AI3 > AI4)
            {
                pos_y1 = 89;
                pos_y3 = 131;
                pos_y4 = 172;
                pos_y5 = 48;
            }
            else if (AI4 > userProgress && userProgress > AI1 && AI1 > AI3)
            {
                pos_y1 = 131;
                pos_y3 = 172;
                pos_y4 = 48;
                pos_y5 = 89;
            }
            else if (AI3 > AI4 && AI4 > userProgress && userProgress > AI1)
            {
                pos_y1 = 172;
                pos_y3 = 48;
                pos_y4 = 89;
                pos_y5 = 131;
            }
        if (en_cond_3)
            if (AI1 > AI2 && AI2 > AI4 && AI4 > userProgress)
            {
                pos_y1 = 48;
                pos_y2 = 89;
                pos_y4 = 131;
                pos_y5 = 172;
            }
            else if (userProgress > AI1 && AI1 > AI2 && AI2 > AI4)
            {
                pos_y1 = 89;
                pos_y2 = 131;
                pos_y4 = 172;
                pos_y5 = 48;
            }
            else if (AI4 > userProgress && userProgress > AI1 && AI1 > AI2)
            {
                pos_y1 = 131;
                pos_y2 = 172;
                pos_y4 = 48;
                pos_y5 = 89;
            }
            else if (AI2 > AI4 && AI4 > userProgress && userProgress > AI1)
            {
                pos_y1 = 172;
                pos_y2 = 48;
                pos_y4 = 89;
                pos_y5 = 131;
            }
        if (en_cond_4)
            if (AI1 > AI2 && AI2 > AI3 && AI3 > userProgress)
            {
                pos_y1 = 48;
                pos_y2 = 89;
                pos_y3 = 131;
                pos_y5 = 172;
            }
            else if (userProgress > AI1 && AI1 > AI2 && AI2 > AI3)
            {
                pos_y1 = 89;
                pos_y2 = 131;
                pos_y3 = 172;
                pos_y5 = 48;
            }
            else if (AI3 > userProgress && userProgress > AI1 && AI1 > AI2)
            {
                pos_y1 = 131;
                pos_y2 = 172;
                pos_y3 = 48;
                pos_y5 = 89;
            }
            else if (AI2 > AI3 && AI3 > userProgress && userProgress > AI1)
            {
                pos_y1 = 172;
                pos_y2 = 48;
                pos_y3 = 89;
                pos_y5 = 131;
            }
        // An AI car reaching its third counted lap sends Is_Lose, and the player's third lap sends
        // Is_Win; resetting the counter sends each message once. If several cars finish in one
        // frame, the messages go out in slot order with the player's last.
        if (i1 == 3)
        {
            finalTouchDown.SendMessage("Is_Lose");
            i1 = 0;
        }
        if (i2 == 3)
        {
            finalTouchDown.SendMessage("Is_Lose");
            i2 = 0;
        }
        if (i3 == 3)
        {
            finalTouchDown.SendMessage("Is_Lose");
            i3 = 0;
        }
        if (i4 == 3)
        {
            finalTouchDown.SendMessage("Is_Lose");
            i4 = 0;
        }
        if (i5 == 3)
        {
            finalTouchDown.SendMessage("Is_Win");
            i5 = 0;
        }
    }

    public virtual void OnGUI()
    {
        // Draws the active setup's four rows as 172 by 46 images at the left edge, at the rows set
        // in Update, skipping the player's own slot.
        if (en_cond_1)
        {
            GUI.DrawTexture(new Rect(0, pos_y2, 172, 46), AI2_Texture);
            GUI.DrawTexture(new Rect(0, pos_y3, 172, 46), AI3_Texture);
            GUI.DrawTexture(new Rect(0, pos_y4, 172, 46), AI4_Texture);
            GUI.DrawTexture(new Rect(0, pos_y5, 172, 46), User_Texture);
        }
        if (en_cond_2)
        {
            GUI.DrawTexture(new Rect(0, pos_y1, 172, 46), AI1_Texture);
            GUI.DrawTexture(new Rect(0, pos_y3, 172, 46), AI3_Texture);
            GUI.DrawTexture(new Rect(0, pos_y4, 172, 46), AI4_Texture);
            GUI.DrawTexture(new Rect(0, pos_y5, 172, 46), User_Texture);
        }
        if (en_cond_3)
        {
            GUI.DrawTexture(new Rect(0, pos_y1, 172, 46), AI1_Texture);
            GUI.DrawTexture(new Rect(0, pos_y2, 172, 46), AI2_Texture);
            GUI.DrawTexture(new Rect(0, pos_y4, 172, 46), AI4_Texture);
            GUI.DrawTexture(new Rect(0, pos_y5, 172, 46), User_Texture);
        }
        if (en_cond_4)
        {
            GUI.DrawTexture(new Rect(0, pos_y1, 172, 46), AI1_Texture);
            GUI.DrawTexture(new Rect(0, pos_y2, 172, 46), AI2_Texture);
            GUI.DrawTexture(new Rect(0, pos_y3, 172, 46), AI3_Texture);
            GUI.DrawTexture(new Rect(0, pos_y5, 172, 46), User_Texture);
        }
    }

    /// <summary>
    /// Each lap method adds 180 to that car's offset used in the Update score and counts one lap
    /// toward the three that Update checks.
    /// </summary>
    public virtual void Lap_AI1()
    {
        lapAI1 += 180;
        i1++;
    }

    public virtual void Lap_AI2()
    {
        lapAI2 += 180;
        i2++;
    }

    public virtual void Lap_AI3()
    {
        lapAI3 += 180;
        i3++;
    }

    public virtual void Lap_AI4()
    {
        lapAI4 += 180;
        i4++;
    }

    public virtual void Lap_User()
    {
        lapUser += 180;
        i5++;
    }
}
