/*
 * Holds game-wide settings, scores and the current shot parameters as static fields that other
 * scripts write and read. Each frame, Update recomputes velocity from cannonType and
 * propellantAmount, so changes to those fields take effect on the next frame. TrophyCount and
 * TotalScore are static helpers that scan the course score arrays. trophyCount keeps the last
 * computed count until TrophyCount runs again.
 */
using UnityEngine;

public class ParameterMa : MonoBehaviour
{
    public static int cannonType;

    public static int shellType;
    
    public static int propellantAmount;
    
    /// <summary>
    /// CalculateVelocity overwrites this every frame. A cannonType outside 0 to 3 or a
    /// propellantAmount outside 0 to 4 gets no table value.
    /// </summary>
    public static float velocity;
    
    public static int direction;
    
    public static int angle;
    
    public static Vector3 fireSpot;

    /// <summary>
    /// One score per hole, 18 holes per course; TrophyCount and TotalScore read these arrays.
    /// </summary>
    public static int[] courseAr1 = new int[18];

    public static int[] courseAr2 = new int[18];

    public static int[] courseArEX = new int[18];

    /// <summary>
    /// These are option values by index. SysJWD.Load defaults index 0 (BGM) and index 1 (SE) to 80
    /// when no save exists, and Tutorial reads index 2.
    /// </summary>
    public static int[] optionAr = new int[10];

    public static int ammo;

    /// <summary>
    /// StageSetting copies these from its inspector values when a stage starts.
    /// </summary>
    public static int leftCa;
    public static int rightCa;
    public static int upCa;
    public static int downCa;

    /// <summary>
    /// This is only meaningful after TrophyCount has run, because each call resets it to 0 before
    /// counting.
    /// </summary>
    public static int trophyCount = 0;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        CalculateVelocity();
	
	}


    /// <summary>
    /// Sets velocity to the square root of a table value chosen by cannonType and propellantAmount.
    /// For example, cannonType 1 with propellantAmount 2 gives sqrt(800), about 28.28. The
    /// if-blocks are independent, so each frame only the matching pair assigns a value.
    /// </summary>
    void CalculateVelocity()
    {
        //Velocities for HE shells
        if (cannonType == 0)
        {
            if (propellantAmount == 0)//x100
            {
                velocity = Mathf.Sqrt(100);
            }
            if (propellantAmount == 1)//x200
            {
                velocity = Mathf.Sqrt(200);
            }
            if (propellantAmount == 2)//x300
            {
                velocity = Mathf.Sqrt(300);
            }
            if (propellantAmount == 3)//x400
            {
                velocity = Mathf.Sqrt(400);
            }
            if (propellantAmount == 4)//x500
            {
                velocity = Mathf.Sqrt(500);
            }

        }

        //Velocities for HEAT shells
        if (cannonType == 1)
        {
            if (propellantAmount == 0)
            {
                velocity = Mathf.Sqrt(500);
            }
            if (propellantAmount == 1)
            {
                velocity = Mathf.Sqrt(650);
            }
            if (propellantAmount == 2)
            {
                velocity = Mathf.Sqrt(800);
            }
            if (propellantAmount == 3)
            {
                velocity = Mathf.Sqrt(950);
            }
            if (propellantAmount == 4)
            {
                velocity = Mathf.Sqrt(1000);
            }
            

        }

        //Velocities for Machine gun bullets
        if (cannonType == 2)
        {
            if (propellantAmount == 0)
            {
                
                velocity = Mathf.Sqrt(300);
            }
            if (propellantAmount == 1)
            {
                velocity = Mathf.Sqrt(400);
            }
            if (propellantAmount == 2)
            {
                velocity = Mathf.Sqrt(500);
            }
            if (propellantAmount == 3)
            {
                velocity = Mathf.Sqrt(600);
            }
            if (propellantAmount == 4)
            {
                velocity = Mathf.Sqrt(700);
            }
        }


        //Velocities for Missiles
        if (cannonType == 3)
        {
            if (propellantAmount == 0)
            {
                velocity = Mathf.Sqrt(400);
            }
            if (propellantAmount == 1)
            {
                velocity = Mathf.Sqrt(600);
            }
            if (propellantAmount == 2)
            {
                velocity = Mathf.Sqrt(800);
            }
            if (propellantAmount == 3)
            {
                velocity = Mathf.Sqrt(1000);
            }
            if (propellantAmount == 4)
            {
                velocity = Mathf.Sqrt(1100);
            }
        }

        // This runs after the table lookup, and multiplying by sqrt(2) doubles the squared value.
        // For example, cannonType 0 with propellantAmount 4 gives sqrt(500), about 22.36, which
        // becomes about 31.62, or sqrt(1000).
        if (shellType == 3)
        {
            velocity = velocity * Mathf.Sqrt(2);
        }

    }

    /// <summary>
    /// Each hole's score gives 3 trophies at 5 or more, 2 at 3 or 4, 1 at 1 or 2, and none at 0 or
    /// below; the EX course is not counted.
    /// </summary>
    public static void TrophyCount()
    {
        trophyCount = 0;

        foreach (int score in courseAr1)
        {
            // Tiers are checked from the top, so a high score adds only its own tier. For example,
            // scores 6, 3, 1 and 0 add 3 + 2 + 1 + 0 = 6.
            if (score >= 5)
            {
                trophyCount = trophyCount + 3;
            }
            else if (score >= 3)
            {
                trophyCount = trophyCount + 2;
            }
            else if (score >= 1)
            {
                trophyCount = trophyCount + 1;
            }
        }

        // The same tiers apply to the second course and are added to the running total.
        foreach (int score2 in courseAr2)
        {
            if (score2 >= 5)
            {
                trophyCount = trophyCount + 3;
            }
            else if (score2 >= 3)
            {
                trophyCount = trophyCount + 2;
            }
            else if (score2 >= 1)
            {
                trophyCount = trophyCount + 1;
            }
        }
    }

    /// <summary>
    /// Unlike trophies, this sums every course including EX, so negative scores would lower the total.
    /// </summary>
    public static int TotalScore()
    {
        // The sum starts at zero and adds all 54 entries of the three courses in turn.
        int totalscore = 0;

        foreach (int score in courseAr1)
        {
            totalscore = totalscore + score;
        }
        foreach (int score2 in courseAr2)
        {
            totalscore = totalscore + score2;
        }
        foreach (int score3 in courseArEX)
        {
            totalscore = totalscore + score3;
        }

        return totalscore;
    }
}
