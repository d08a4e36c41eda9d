/*
 * Lets the user set a clock by dragging its hour or minute hand with the mouse, turns a background
 * to match, and slides a sun and moon up or down. Awake finds the scene objects by name and seeds
 * the state. On a press, Update picks a hand by raycast. While the button is held, it turns that
 * hand toward the pointer, moves the other hand in step, and keeps a running count of minute-hand
 * degrees across whole turns. That count sets the background's angle, and the background's angle
 * picks the sun and moon heights. MouseMove calls GeneralManager.ClockDoublePlay whenever the
 * pointer has moved.
 */
using UnityEngine;
using System;

public class MoveHandsOnMouseDown : MonoBehaviour
{
    bool test = false;
    bool dragg;
    bool hourHandDragging;
    bool minuteHandDragging;
    bool hourFirstTime;

    /// <summary>
    /// Minute-hand pointer angle in degrees, rounded to 6 and kept in (-360, 0], with 0 at twelve
    /// and clockwise negative; the hour path sets it to twelve times the unwrapped hour angle.
    /// </summary>
    public static float angle;
    /// <summary>
    /// Previous frame's minute angle, compared with the new one to spot a pass over twelve.
    /// </summary>
    public static float lastAngle;
    /// <summary>
    /// Hour-hand pointer angle, rounded and ranged like angle.
    /// </summary>
    public static float angleHour;
    /// <summary>
    /// Minute-hand degrees including whole turns: 360 * fullRotations plus the angle within the
    /// hour, so moving time forward makes it more negative.
    /// </summary>
    public static float TOTAL_ROTATION;

    /// <summary>
    /// Whole minute-hand turns; it falls by one for each hour moved forward and rises for each hour
    /// moved back.
    /// </summary>
    public static float fullRotations;
    public static float hourHelpAngle;

    /// <summary>
    /// The hour the hour hand shows, 0 to 11, with 12 read as 0.
    /// </summary>
    float mhelp;
    public static float mhelpLast;

    /// <summary>
    /// Set by each minute-hand frame so the next hour-hand frame skips counting an hour change
    /// against an mhelpLast left stale by the minute drag.
    /// </summary>
    bool ft;
    float minuteHelpAngle;

    GameObject handHour;
    GameObject handMinute;
    GameObject oblaci;
    GameObject Sun;
    GameObject Moon;

    string movingHand;

    Vector3 mouseClickPos;

    /// <summary>
    /// Local y heights for the sun and moon, highest first; the moon always takes the opposite sign
    /// of the sun.
    /// </summary>
    public static float pos1 = 2.471534f;
    float pos2 = 1.954181f;
    float pos3 = 1.16098f;
    /// <summary>
    /// Never assigned, so it stays 0f and puts both bodies at the same height in the two quarter
    /// bands.
    /// </summary>
    float pos4;

    /// <summary>
    /// Starts at the zero vector, so the first MouseMove compares against the origin.
    /// </summary>
    Vector3 lastMouseCoordinate;

    void Start() {
        
    }

    void Awake()
    {
        dragg = false;
        hourHandDragging = false;
        minuteHandDragging = false;
        movingHand = String.Empty;

        // GameObject.Find returns null for a missing or inactive object, and the reads of handHour
        // below would then throw, so these names must match the scene exactly.
        handHour = GameObject.Find("Hour");
        handMinute = GameObject.Find("Minute");
        oblaci = GameObject.Find("BackgroundProzor");
        Sun = GameObject.Find("Sun");
        Moon = GameObject.Find("Moon");

        // Both start at the hour hand's current hour so the first hour-hand frame compares
        // against a real reading.
        mhelp = Mathf.Floor((360 - handHour.transform.localRotation.eulerAngles.z) / 30) % 12;
        mhelpLast = mhelp;
        ft = false;
        TOTAL_ROTATION = 0;
        angle = 0;
        angleHour = 0;
        lastAngle = 0;

        hourHelpAngle = 0;
        fullRotations = 0;

        // With multi-touch off, only one touch acts as the mouse, so a second finger cannot start
        // a second drag.
        Input.multiTouchEnabled = false;
    }

    /// <summary>
    /// Casts a ray through screen point v from the object named "Main Camera", up to 500 units, and
    /// returns the name of the hit transform, or an empty string on a miss; callers compare names,
    /// so the collider's object must carry the hand's name.
    /// </summary>
    private String RaycastFunct(Vector3 v) {
       

        Ray r = GameObject.Find("Main Camera").camera.ScreenPointToRay(v + Vector3.forward * 10);
        RaycastHit h;

        if (Physics.Raycast(r, out h, 500)) {
            return h.transform.name;
        }
        return String.Empty;

    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A press that misses both hands leaves the drag flags as they were, which the release
            // below has already cleared.
            if (RaycastFunct(Input.mousePosition) == handHour.name)
            {

                hourHandDragging = true;
                minuteHandDragging = false;
                dragg = true;

            }
            else if(RaycastFunct(Input.mousePosition) == handMinute.name)
            {
                test = false;
                minuteHandDragging = true;
                hourHandDragging = false;
                dragg = true;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Ends any drag on release, whether or not a hand was held.
            fullRotations += hourHelpAngle;

            minuteHandDragging = false;
            hourHandDragging = false;
            dragg = false;
        }

        if (Input.GetMouseButton(0))
        {
            if (hourHandDragging)
            {
                MouseMove();

                // Reads the hand as the previous frame left it, since this frame's RotateTowards
                // comes further down.
                mhelp = (360 - handHour.transform.localRotation.eulerAngles.z) / 30;

                // Snaps the hour reading to a whole hour when it lies within 0.1 of one, because
                // the euler z read back after RotateTowards can sit just below an integer; for
                // example, z = 270.01 gives 2.9997, and a bare Floor would give 2 instead of 3.
                // Twelve takes only that rounding error (z a hair above 0), not the hour's last
                // minutes.
                if (mhelp > 11.99)
                    mhelp = 0;
                else if (mhelp > 0.9 && mhelp < 1.1)
                    mhelp = 1;
                else if (mhelp > 1.9 && mhelp < 2.1)
                    mhelp = 2;
                else if (mhelp > 2.9 && mhelp < 3.1)
                    mhelp = 3;
                else if (mhelp > 3.9 && mhelp < 4.1)
                    mhelp = 4;
                else if (mhelp > 4.9 && mhelp < 5.1)
                    mhelp = 5;
                else if (mhelp > 5.9 && mhelp < 6.1)
                    mhelp = 6;
                else if (mhelp > 6.9 && mhelp < 7.1)
                    mhelp = 7;
                else if (mhelp > 7.9 && mhelp < 8.1)
                    mhelp = 8;
                else if (mhelp > 8.9 && mhelp < 9.1)
                    mhelp = 9;
                else if (mhelp > 9.9 && mhelp < 10.1)
                    mhelp = 10;
                else if (mhelp > 10.9 && mhelp < 11.1)
                    mhelp = 11;
                else
                    mhelp = Mathf.Floor((360 - handHour.transform.localRotation.eulerAngles.z) / 30);

                mouseClickPos = Input.mousePosition;

                // Pointer offset from this object's screen position, the pivot the hand angles are
                // measured around.
                Vector3 v_diff = (mouseClickPos - Camera.main.WorldToScreenPoint(transform.position));

                angleHour = Mathf.Atan2(v_diff.y, v_diff.x) * Mathf.Rad2Deg;
                // Atan2 gives (-180, 180] with 0 pointing right; subtracting 90 puts 0 at twelve,
                // and rounding to 6 degrees snaps the hand to minute marks. Pointer straight
                // right: 0 - 90 = -90, three o'clock.
                angleHour -= 90f;
                angleHour = Mathf.Round(angleHour / 6f) * 6f;

                angle = angleHour * 12;

                // Maps (0, 90] down by 360, so a pointer at nine (90) becomes -270 and every angle
                // lies in (-360, 0].
                if (angleHour > 0)
                {
                    angleHour -= 360;

                }

                // The wrap checks must come first: moving back from 0 to 11 would otherwise look
                // like forward motion, since 11 - 0 > 0. Forward motion lowers fullRotations,
                // because clockwise is negative.
                if (mhelp == 11 && mhelpLast == 0 && !ft)
                {
                    fullRotations++;
                    // C# % keeps the dividend's sign, so this lies in (-30, 0]; times 12 it is the
                    // minute angle within the hour. Example: angleHour -96 gives -6 * 12 = -72,
                    // twelve minutes past.
                    float helpFla = ((angleHour % 30) * 12);
                    TOTAL_ROTATION = 360 * fullRotations + helpFla;
                }
                else if (mhelp==0 && mhelpLast == 11 && !ft)
                {
                    fullRotations--;
                    float helpFla = ((angleHour % 30) * 12);
                    TOTAL_ROTATION = 360 * fullRotations + helpFla;
                }
                else if ((mhelp - mhelpLast) > 0 && !ft)
                {
                    
                    fullRotations--;
                    float helpFla = ((angleHour % 30) * 12);
                    TOTAL_ROTATION = 360 * fullRotations + helpFla;
                }
                else if ((mhelp - mhelpLast) < 0 && !ft)
                {
                   
                    fullRotations++;
                    float helpFla = ((angleHour % 30) * 12);
                    TOTAL_ROTATION = 360 * fullRotations + helpFla;
                }

                // TOTAL_ROTATION changes in this path only on frames where the hour reading
                // changes; other frames leave it as it was.
                ft = false;

                Quaternion desiredRotation = Quaternion.AngleAxis(angleHour, Vector3.forward);
                
                // Each frame turns the hand at most 6 degrees toward the pointer, so a fast drag
                // catches up over several frames.
                handHour.transform.localRotation = Quaternion.RotateTowards(handHour.transform.localRotation, desiredRotation, 6);
     
                Quaternion desiredRotation2 = Quaternion.AngleAxis((angleHour * 12), Vector3.forward);
                // The minute hand follows at twelve times the hour angle, with a 72-degree step
                // (12 * 6) so it keeps pace with the hour hand's 6.
                handMinute.transform.localRotation = Quaternion.RotateTowards(handMinute.transform.localRotation, desiredRotation2, 72);
                minuteHelpAngle = (handHour.transform.localRotation.eulerAngles.z % 30);

                Quaternion desiredRotation3 = Quaternion.AngleAxis((-TOTAL_ROTATION / 24), Vector3.forward);              
                // One day of minute motion (24 * 360 degrees) turns the background once, 15
                // degrees per hour, in the opposite direction.
                oblaci.transform.rotation = Quaternion.RotateTowards(oblaci.transform.rotation, desiredRotation3, 6);
                hourFirstTime = true;

                //Sun and Moon movement

                mhelpLast = mhelp;
                // The minute-hand path compares its next angle against lastAngle, so it follows
                // the minute hand here too, in the same (-360, 0] range.
                lastAngle = (angleHour % 30) * 12;
                // Picks a height from the background's angle in 30-degree bands centred on
                // multiples of 30: the sun is highest near 0, lowest near 180, and level with the
                // moon near 90 and 270. Example: rot 20 is in the 15 to 45 band, so the sun goes
                // to pos2 and the moon to -pos2.
                float rot = oblaci.transform.localRotation.eulerAngles.z;
                
                    if (rot >= 345 || rot < 15)
                    {
                        // Lerp with 0.1 closes a tenth of the vertical gap each frame, so the
                        // bodies ease toward their target rather than jump; x and z stay as they
                        // are.
                        Sun.transform.localPosition = Vector3.Lerp(Sun.transform.localPosition, new Vector3(Sun.transform.localPosition.x, pos1, Sun.transform.localPosition.z), 0.1f);
                        Moon.transform.localPosition = Vector3.Lerp(Moon.transform.localPosition, new Vector3(Moon.transform.localPosition.x, -pos1, Moon.transform.localPosition.z), 0.1f);
                    }
                    else if ((rot >= 15 && rot < 45) || (rot > 315 && rot <= 345))
                    {
                        Sun.transform.localPosition = Vector3.Lerp(Sun.transform.localPosition, new Vector3(Sun.transform.localPosition.x, pos2, Sun.transform.localPosition.z), 0.1f);
                        Moon.transform.localPosition = Vector3.Lerp(Moon.transform.localPosition, new Vector3(Moon.transform.localPosition.x, -pos2, Moon.transform.localPosition.z), 0.1f);
                    }
                    else if ((rot >= 45 && rot < 75) || (rot > 285 && rot <= 315))
                    {
                        Sun.transform.localPosition = Vector3.Lerp(Sun.transform.localPosition, new Vector3(Sun.transform.localPosition.x, pos3, Sun.transform.localPosition.z), 0.1f);
                        Moon.transform.localPosition = Vector3.Lerp(Moon.transform.localPosition, new Vector3(Moon.transform.localPosition.x, -pos3, Moon.transform.localPosition.z), 0.1f);
                    }
                    else if ((rot >= 75 && rot < 105) || (rot > 255 && rot <= 285))
                    {
                        Sun.transform.localPosition = Vector3.Lerp(Sun.transform.localPosition, new Vector3(Sun.transform.localPosition.x, pos4, Sun.transform.localPosition.z), 0.1f);
                        Moon.transform.localPosition = Vector3.Lerp(Moon.transform.localPosition, new Vector3(Moon.transform.localPosition.x, pos4, Moon.transform.localPosition.z), 0.1f);
                    }
                    else if ((rot >= 105 && rot < 135) || (rot > 225 && rot <= 255))
                    {
                        Sun.transform.localPosition = Vector3.Lerp(Sun.transform.localPosition, new Vector3(Sun.transform.localPosition.x, -pos3, Sun.transform.localPosition.z), 0.1f);
                        Moon.transform.localPosition = Vector3.Lerp(Moon.transform.localPosition, new Vector3(Moon.transform.localPosition.x, pos3, Moon.transform.localPosition.z), 0.1f);
                    }
                    else if ((rot >= 135 && rot < 165) || (rot > 195 && rot <= 225))
                    {
                        Sun.transform.localPosition = Vector3.Lerp(Sun.transform.localPosition, new Vector3(Sun.transform.localPosition.x, -pos2, Sun.transform.localPosition.z), 0.1f);
                        Moon.transform.localPosition = Vector3.Lerp(Moon.transform.localPosition, new Vector3(Moon.transform.localPosition.x, pos2, Moon.transform.localPosition.z), 0.1f);
                    }
                    else if ((rot >= 165 && rot < 195))
                    {
                        Sun.transform.localPosition = Vector3.Lerp(Sun.transform.localPosition, new Vector3(Sun.transform.localPosition.x, -pos1, Sun.transform.localPosition.z), 0.1f);
                        Moon.transform.localPosition = Vector3.Lerp(Moon.transform.localPosition, new Vector3(Moon.transform.localPosition.x, pos1, Moon.transform.localPosition.z), 0.1f);
                    }
            }

            else if (minuteHandDragging)
            {
                MouseMove();

                // Marks the hour counter as stale, so the next hour-hand frame does not count an
                // hour change.
                ft = true;
                mouseClickPos = Input.mousePosition;

            
                Vector3 v_diff = (mouseClickPos - Camera.main.WorldToScreenPoint(transform.position));

                // Same pointer-to-angle mapping as the hour path, giving (-360, 0] in 6-degree
                // steps.
                angle = Mathf.Atan2(v_diff.y, v_diff.x) * Mathf.Rad2Deg;
                angle -= 90f;
                angle = Mathf.Round(angle / 6f) * 6f;
                if (angle > 0)
                {
                    angle -= 360;
                }

                // A jump of more than 180 degrees between frames means the pointer crossed twelve.
                // From -354 to 0 is forward, so fullRotations falls; from 0 to -354 is back, so it
                // rises.
                if (lastAngle - angle > 180)
                {
                    fullRotations++;
                }
                else if (angle - lastAngle > 180)
                {
                    fullRotations--;
                }

                // Example: fullRotations -1 and angle -90 give -450, one hour fifteen forward of
                // the start.
                TOTAL_ROTATION = 360 * fullRotations + angle;

                Quaternion desiredRotation = Quaternion.AngleAxis(TOTAL_ROTATION, Vector3.forward);
                // The minute hand follows the total at most 6 degrees per frame. Because a
                // quaternion only keeps the angle mod 360, whole turns live only in fullRotations.
                handMinute.transform.localRotation = Quaternion.RotateTowards(handMinute.transform.localRotation, desiredRotation, 6);
               

                Quaternion desiredRotation2 = Quaternion.AngleAxis((TOTAL_ROTATION / 12), Vector3.forward);
                // The hour hand sits at a twelfth of the total, so -450 puts it at -37.5, just
                // past one.
                handHour.transform.localRotation = Quaternion.RotateTowards(handHour.transform.localRotation, desiredRotation2, 6);

                // Must come after the wrap check above, which compares the new angle with the
                // previous one.
                lastAngle = angle;

                Quaternion desiredRotation3 = Quaternion.AngleAxis((-TOTAL_ROTATION / 24), Vector3.forward);
                // Same day mapping as the hour path, so both drags move the background alike.
                oblaci.transform.rotation = Quaternion.RotateTowards(oblaci.transform.rotation, desiredRotation3, 6);

                //Sun and Moon movement
                
                float rot = oblaci.transform.localRotation.eulerAngles.z;

                    // Same band table as the hour path.
                    if ( rot >= 345 || rot < 15)
                    {
                        Sun.transform.localPosition = Vector3.Lerp(Sun.transform.localPosition, new Vector3(Sun.transform.localPosition.x, pos1, Sun.transform.localPosition.z), 0.1f);
                        Moon.transform.localPosition = Vector3.Lerp(Moon.transform.localPosition, new Vector3(Moon.transform.localPosition.x, -pos1, Moon.transform.localPosition.z), 0.1f);
                    }
                    else if ((rot >= 15 && rot < 45) || (rot > 315 && rot <= 345))
                    {
                        Sun.transform.localPosition = Vector3.Lerp(Sun.transform.localPosition, new Vector3(Sun.transform.localPosition.x, pos2, Sun.transform.localPosition.z), 0.1f);
                        Moon.transform.localPosition = Vector3.Lerp(Moon.transform.localPosition, new Vector3(Moon.transform.localPosition.x, -pos2, Moon.transform.localPosition.z), 0.1f);
                    }
                    else if ((rot >= 45 && rot < 75) || (rot > 285 && rot <= 315))
                    {
                        Sun.transform.localPosition = Vector3.Lerp(Sun.transform.localPosition, new Vector3(Sun.transform.localPosition.x, pos3, Sun.transform.localPosition.z), 0.1f);
                        Moon.transform.localPosition = Vector3.Lerp(Moon.transform.localPosition, new Vector3(Moon.transform.localPosition.x, -pos3, Moon.transform.localPosition.z), 0.1f);
                    }
                    else if ((rot >= 75 && rot < 105) || (rot > 255 && rot <= 285))
                    {
                        Sun.transform.localPosition = Vector3.Lerp(Sun.transform.localPosition, new Vector3(Sun.transform.localPosition.x, pos4, Sun.transform.localPosition.z), 0.1f);
                        Moon.transform.localPosition = Vector3.Lerp(Moon.transform.localPosition, new Vector3(Moon.transform.localPosition.x, pos4, Moon.transform.localPosition.z), 0.1f);
                    }
                    else if ((rot >= 105 && rot < 135) || (rot > 225 && rot <= 255))
                    {
                        Sun.transform.localPosition = Vector3.Lerp(Sun.transform.localPosition, new Vector3(Sun.transform.localPosition.x, -pos3, Sun.transform.localPosition.z), 0.1f);
                        Moon.transform.localPosition = Vector3.Lerp(Moon.transform.localPosition, new Vector3(Moon.transform.localPosition.x, pos3, Moon.transform.localPosition.z), 0.1f);
                    }
                    else if ((rot >= 135 && rot < 165) || (rot > 195 && rot <= 225))
                    {
                        Sun.transform.localPosition = Vector3.Lerp(Sun.transform.localPosition, new Vector3(Sun.transform.localPosition.x, -pos2, Sun.transform.localPosition.z), 0.1f);
                        Moon.transform.localPosition = Vector3.Lerp(Moon.transform.localPosition, new Vector3(Moon.transform.localPosition.x, pos2, Moon.transform.localPosition.z), 0.1f);
                    }
                    else if ((rot >= 165 && rot < 195))
                    {
                        Sun.transform.localPosition = Vector3.Lerp(Sun.transform.localPosition, new Vector3(Sun.transform.localPosition.x, -pos1, Sun.transform.localPosition.z), 0.1f);
                        Moon.transform.localPosition = Vector3.Lerp(Moon.transform.localPosition, new Vector3(Moon.transform.localPosition.x, pos1, Moon.transform.localPosition.z), 0.1f);
                    }
            }
        }
    }

    /// <summary>
    /// Calls GeneralManager.ClockDoublePlay when the pointer moved more than 1.5 pixels on any axis
    /// since the last call. It records the position every time, so slow movement under that
    /// threshold never triggers the call.
    /// </summary>
    public void MouseMove() {

        Vector3 mouseCoordinate = Input.mousePosition;

        if (Mathf.Abs(mouseCoordinate.x - lastMouseCoordinate.x) > 1.5f || Mathf.Abs(mouseCoordinate.y - lastMouseCoordinate.y) > 1.5f || Mathf.Abs(mouseCoordinate.z - lastMouseCoordinate.z) > 1.5f )
        {

            GeneralManager.ClockDoublePlay();

        }

        lastMouseCoordinate = Input.mousePosition;
    }


}
