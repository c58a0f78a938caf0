/*
 * Lays a row of child marker points evenly along a straight horizontal or vertical line. Start
 * collects children named "1", "2" and so on up to the first missing number, and the two methods
 * then place them.
 */
using UnityEngine;
using System.Collections.Generic;
public class MoveLine : MonoBehaviour {
    private List<Transform> MoveLineList = new List<Transform>();
    // Use this for initialization
    void Start () {
	    {
            int Num = 0;
            while (true)
            {
                Num++;
                Transform Point = transform.Find(Num + string.Empty);

                if (Point)
                {
                    MoveLineList.Add(Point);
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
    /// <summary>
    /// 横向：
    /// </summary>
    /// <param name="Start_x"></param>
    /// <param name="End_x"></param>
    public void Transverse_MoveLine(float Start_x , float End_x)
    {
        // The step is the range divided by the number of gaps, so the first point lands at Start_x
        // and the last at End_x. For example, five points from 0 to 4 sit at 0, 1, 2, 3 and 4.
        // With a single point the divisor is zero.
        float Change_Distance = (End_x - Start_x) / (MoveLineList.Count -1);
        for (int i = 0; i < MoveLineList.Count; i++)
        {
            MoveLineList[i].transform.localPosition = new Vector3(Start_x + i * Change_Distance,0,0);
        }
    }
    /// <summary>
    /// 纵向
    /// </summary>
    /// <param name="Start_y"></param>
    /// <param name="End_y"></param>
	public void Longitudinal_MoveLine(float Start_y,float End_y)
    {
        float Change_Distance = (End_y - Start_y) / (MoveLineList.Count - 1);
        for (int i = 0; i < MoveLineList.Count; i++)
        {
            // Uses the same even spacing on y, with x and z held at 0.
            MoveLineList[i].transform.localPosition = new Vector3(0, Start_y + i * Change_Distance, 0);
        }
    }
}
