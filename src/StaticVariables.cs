/*
 * Game state held in static fields and shared by every script across scenes; reset() restores the
 * per-round values.
 */
using UnityEngine;

public class StaticVariables : MonoBehaviour 
{
	
   public static bool isDinoMoving ;

   public static int mScore;

   public static float mHealth= 100;

   public static bool isDinoDead;

   public static bool game_Pause;

   public static bool isAttacking;

   public static int score_increment = 5;

   public static int Rateus_count;

   public static int health_decrement = 10;

   public static float time = 240.0f;

   public static bool RunTimer = true;

   public static bool soundsEnabled = true;



   /// <summary>
   /// isAttacking, Rateus_count and soundsEnabled keep their values through this reset.
   /// </summary>
   public static void reset()
   {
       isDinoMoving = false;
       mScore = 0;
       mHealth = 100;
       isDinoDead = false;
       score_increment = 5;
       health_decrement = 10;
       game_Pause = false;
       time = 240;
       RunTimer = true;
   }
}
