/*
 * Turns held shuttle buttons into repeated clock steps on the star plate. down records which
 * button was pressed and sets the direction and repeat rate. Update then calls press every frame
 * until up clears the flag. stepControl lets a move through only once every keysteplimit frames.
 */
using UnityEngine;

public class shuttle_btns : MonoBehaviour
{
    starplate starplate;
    bool press_flag;
    string press_btn_name;
    int flucvalue;
    int keysteplimit, keystep;
    void Awake()
    {
        starplate = GameObject.Find("starplate").GetComponent<starplate>();
    }

    void Update()
    {
        if (press_flag)
        {
            press();
        }
    }

    public void down(GameObject OBJ)
    {
        press_btn_name = OBJ.name;
        // Each move is ±3, passed to flucMove with "min".
        int UNIT = 3;
        // An unmatched name keeps the previous direction and rate, yet still sets press_flag.
        switch (press_btn_name)
        {
            case "btn_fast_L":
                flucvalue = -UNIT;
                keysteplimit = 1;
                // keystep starts at the limit so the first frame already fires. Fast buttons fire
                // every frame.
                keystep = keysteplimit;
                break;
            case "btn_fast_R":
                flucvalue = UNIT;
                keysteplimit = 1;
                keystep = keysteplimit;
                break;
            case "btn_step_L":
                flucvalue = -UNIT;
                keysteplimit = 5;
                // With a limit of 5, the first frame fires (6 >= 5) and resets to 0, then it fires
                // every fifth frame.
                keystep = keysteplimit;
                break;
            case "btn_step_R":
                flucvalue = UNIT;
                keysteplimit = 5;
                keystep = keysteplimit;
                break;
        }
        press_flag = true;
    }
    public void up()
    {
        press_flag = false;
    }
    public void press()
    {
        if (stepControl())
        {
            starplate.flucMove("min", flucvalue, false);
        }
    }

    bool stepControl()
    {
        bool result = false;
        keystep += 1;

        if (keystep >= keysteplimit)
        {
            keystep = 0;
            result = true;
        }
        return result;
    }

}
