/*
 * Places a chain of child marker points along a predicted ball path. Start collects the markers
 * once, and DrawLine puts marker i at time DisTime·i, folding the horizontal offset back at
 * ±Axis_x to imitate a side-wall bounce.
 */
using UnityEngine;
using System.Collections.Generic;
public class AimLine : MonoBehaviour {
    private List<Transform> AimLineList = new List<Transform>();
    public float DisTime = 0.1f;
    public float DefiniteNumber = 2.8f;
    // Use this for initialization
    public float Axis_x = 4.5f;
    void Start () {
	    {
            int Num = 0;
            while (true)
            {
                Num++;
                // Markers must be children named "1", "2", "3" and so on. The scan stops at the
                // first missing number, so a gap leaves every later marker out.
                Transform Point = transform.Find(Num + string.Empty);

                if (Point)
                {
                    AimLineList.Add(Point);
                }
                else
                {
                    break;
                }
                   
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
    public void DrawLine(Vector2 velocity , float Gravity)
    {
        for (int i = 0; i < AimLineList.Count; i++)
        {
            float t = DisTime * i;
            //X 位置
            float x_Offset = velocity.x * t;

            float x_Sum = x_Offset + transform.localPosition.x;

            //真实坐标位置
            float x_Axis_Right = Axis_x;
            float x_Axis_Left = -Axis_x;
            if (x_Sum > x_Axis_Right)
            {
                // Mirrors the offset about the right wall. With Axis_x 4.5, local x 2, velocity.x
                // 10 and t 0.3, the raw offset 3 reaches 5, which is past 4.5, so the offset
                // becomes 2·(4.5−2)−3 = 2.
                x_Offset = 2 * (x_Axis_Right - transform.localPosition.x) - x_Offset;
            }
            else if (x_Sum < x_Axis_Left)
            {
                x_Offset = (x_Axis_Left - transform.localPosition.x) * 2 - x_Offset;
            }
            //Y 位置
            float y_Offset = 0;

            if ((x_Sum > x_Axis_Right) || (x_Sum < x_Axis_Left))
            {
                // Height follows a parabola in t, with DefiniteNumber scaling the gravity value
                // passed in.
                y_Offset = velocity.y * t - DefiniteNumber * Gravity * t * t;
            }
            else
            {
                y_Offset = velocity.y * t - DefiniteNumber * Gravity * t * t;
            }
            AimLineList[i].transform.localPosition = new Vector3(x_Offset, y_Offset, 0);
        }
    }
}
