/*
 * Moves a creature round one of eight fixed waypoint loops. Start fills the Path table and aims at
 * point 1 of row assigned_Path, and Update turns toward the target and steps forward at speed. On
 * arrival, UpdateCheckPoint moves the target to the next index, wrapping to 0 after the last.
 * Reposition teleports the creature onto the path and resumes the loop. The shared index i always
 * holds the point after the current target.
 */
using UnityEngine;

public class MovementAI : MonoBehaviour 
{				
		/// <summary>
		/// Units per second; Translate moves along the local forward axis, which LookAt has just
		/// aimed at the target.
		/// </summary>
		public float speed;	
		
		/// <summary>
		/// Row of Path to follow; it must be 0 to 7, because Start indexes the table with it.
		/// </summary>
		public int assigned_Path;
		
		public int PointsOnDeath;
		
		public bool dead;	
		
		public bool Reprod_on_die;	
		
		private int Prod_Loc_Index; // intialize with the number of production locations when script gets assigned 
		
		
		/// <summary>
		/// i is the index of the point after the current target; Start sets it to 2 because the
		/// first target is point 1.
		/// </summary>
		private int j = 2, i; //set the current number of points of the path
		
		/// <summary>
		/// Arrival radius, compared as a squared distance of 4 so no square root is needed.
		/// </summary>
		private float closeDistance = 2f;

		Vector3 startingPoint;	//setting the current point into the starting point
		
		Vector3 finishPoint; //setting the end point

		//Global Path - looping index
		Vector3[][] Path = new Vector3[8][];
		bool move = true; //to allow predator move or not
		private Transform myTransform;
	
		/// <summary>
		/// this method is for initializing my local variable and creating path array .
		/// </summary>
		void Awake()
		{
				myTransform = transform;
		}	
	

		void Start()
		{
				// Each row is sized exactly to the points written below; UpdateCheckPoint wraps on
				// Length, so a row's size sets where its loop closes.
				Path [0] = new Vector3[4];
				Path [1] = new Vector3[4];
				Path [2] = new Vector3[4];
				Path [3] = new Vector3[8];
				Path [4] = new Vector3[17];
				Path [5] = new Vector3[9];
				Path [6] = new Vector3[6];
				Path [7] = new Vector3[9];

				Path [0] [0] = new Vector3 (289.939f, -94.85542f, 1748.9f);
				Path [0] [1] = new Vector3 (-1587.784f, -94.85542f, 1449.037f);
				Path [0] [2] = new Vector3 (-1587.784f, -94.85542f, 228.8441f);
				Path [0] [3] = new Vector3 (-899.2123f, -94.85542f, 1033.868f);
				//0ooo000000oooooooooooooooo

				Path [1] [0] = new Vector3 (289.939f, -94.85542f, 1312.734f);
				Path [1] [1] = new Vector3 (-137.3356f, -94.85542f, 563.9664f);
				Path [1] [2] = new Vector3 (-696.7571f, -94.85542f, 563.9664f);
				Path [1] [3] = new Vector3 (-538.1809f, -94.85542f, 1303.989f);
				//0ooooooooooooooooooooooooooooo
				Path [2] [0] = new Vector3 (-555.8005f, -94.85542f, 541.9292f);
				Path [2] [1] = new Vector3 (-1154.866f, -94.85542f, 251.2063f);
				Path [2] [2] = new Vector3 (-1604.165f, -94.85542f, 251.2063f);
				Path [2] [3] = new Vector3 (-1348.673f, -94.85542f, 724.3182f);
				//0oooooooooooooooooooooooooo
				Path [3] [0] = new Vector3 (-1348.673f, -85.48093f, 724.3182f);
				Path [3] [1] = new Vector3 (-1065.744f, -85.48093f, 640.8977f);
				Path [3] [2] = new Vector3 (-993.6207f, -85.48093f, 616.8582f);
				Path [3] [3] = new Vector3 (-929.5112f, -85.48093f, 660.9335f);
				Path [3] [4] = new Vector3 (-969.5861f, -85.48093f, 857.2651f);
				Path [3] [5] = new Vector3 (-1450.408f, -85.48093f, 1145.758f);
				Path [3] [6] = new Vector3 (-1546.566f, -85.48093f, 1057.608f);
				Path [3] [7] = new Vector3 (-1494.477f, -85.48093f, 905.3661f);
				//0ooooooooooooooooooooooooooool 2 field complexo

				Path [4] [0] = new Vector3 (-2002.884f, -96.62997f, 743.8796f);
				Path [4] [1] = new Vector3 (-2075.090f, -96.62997f, 907.4899f);
				Path [4] [2] = new Vector3 (-2075.09f, -96.62997f, 1257.103f);
				Path [4] [3] = new Vector3 (-1952.18f, -96.62997f, 1415.521f);
				Path [4] [4] = new Vector3 (-2006.807f, -96.62997f, 1582.133f);
				Path [4] [5] = new Vector3 (-2006.807f, -96.62997f, 1685.927f);
				Path [4] [6] = new Vector3 (-1963.105f, -96.62997f, 1721.435f);
				Path [4] [7] = new Vector3 (-1782.836f, -96.62997f, 1756.945f);
				Path [4] [8] = new Vector3 (-1733.672f, -96.62997f, 1710.512f);
				Path [4] [9] = new Vector3 (-1649.000f, -96.62997f, 1554.825f);
				Path [4] [10] = new Vector3 (-1665.388f, -96.62997f, 1524.780f);
				Path [4] [11] = new Vector3 (-2017.732f, -96.62997f, 1186.559f);
				// Same as point 11, so on reaching 11 the creature is already within the radius of
				// 12, and the next frame advances straight to 13.
				Path [4] [12] = new Vector3 (-2017.732f, -96.62997f, 1186.559f);
				Path [4] [13] = new Vector3 (-1834.402f, -96.62997f, 968.0407f);
				Path [4] [14] = new Vector3 (-1760.437f, -96.62997f, 881.0219f);
				Path [4] [15] = new Vector3 (-1766.238f, -96.62997f, 833.1611f);
				Path [4] [16] = new Vector3 (-1957.677f, -96.62997f, 722.941f);
				//0ooooooooooooooooooooooooooooooooooooooooooooooooooooo
				Path [5] [0] = new Vector3 (-1385.423f, -96.62997f, 1784.294f);
				Path [5] [1] = new Vector3 (-1303.977f, -96.62997f, 1534.714f);
				Path [5] [2] = new Vector3 (-1649.941f, -96.62997f, 1118.568f);
				Path [5] [3] = new Vector3 (-1307.415f, -96.62997f, 731.0947f);
				Path [5] [4] = new Vector3 (-961.8945f, -96.62997f, 690.4485f);
				Path [5] [5] = new Vector3 (-899.9255f, -96.62997f, 731.8912f);
				Path [5] [6] = new Vector3 (-963.4254f, -96.62997f, 1159.156f);
				Path [5] [7] = new Vector3 (-1248.361f, -96.62997f, 1763.248f);
				Path [5] [8] = new Vector3 (-1337.779f, -96.62997f, 1799.097f);
				//0oooooooooooooooooooooooooooopath bytherock

				Path [6] [0] = new Vector3 (-895.6017f, -96.62997f, 11.81939f);
				Path [6] [1] = new Vector3 (-947.8452f, -96.62997f, 123.2315f);
				Path [6] [2] = new Vector3 (-1007.874f, -96.62997f, 207.7543f);
				Path [6] [3] = new Vector3 (-991.9222f, -96.62997f, 268.3385f);
				Path [6] [4] = new Vector3(-138.8204f, -96.62997f, 236.2945f);
				Path [6] [5] = new Vector3(-138.8204f, -96.62997f, 56.18953f);
				
				// Point 0 recurs at 4 and 8, so after 8 the wrap to 0 is met at once, and the
				// creature heads on to point 1.
				Path [7] [0] = new Vector3 (-1827.6f, -85.48093f, 748.9f);
				Path [7] [1] = new Vector3 (-1946.7f, -85.48093f, 840.2f);
				Path [7] [2] = new Vector3 (-1939.1f, -85.48093f, 953.8f);

				Path [7] [3] = new Vector3 (-1963.6f, -85.48093f, 901.2f);
				Path [7] [4] = new Vector3 (-1827.6f, -85.48093f, 748.9f);
				Path [7] [5] = new Vector3 (-1884.1f, -85.48093f, 1012.4f);
				Path [7] [6] = new Vector3 (-1784f, -85.48093f, 951.6f);
				Path [7] [7] = new Vector3 (-1725.4f, -85.48093f, 881.4f);
				Path [7] [8] = new Vector3 (-1827.6f, -85.48093f, 748.9f);
				
				i = 2;
				move = true; //to allow predator move or not
				// Heading for point 1 first makes the order for a four-point row 1, 2, 3, 0, 1 and
				// so on.
				finishPoint = Path [assigned_Path] [1]; // getting the first point destined for moving
			
		}



		void Update()
		{
				// checking if this velociraptor is free of any motion . if its free to move it moves   
				if (move)
				{
						// checking if the destined point is reached
						if ((finishPoint - myTransform.position).sqrMagnitude <= closeDistance * closeDistance)
						{ //if both points reach the same point
								// UpdateCheckPoint sets move again within this same call, so the
								// creature only skips this frame's step.
								move = false; // stoping movement of the raptor
								UpdateCheckPoint (); // updating the next checkpoint 
						}
						else 
						{
								//rotation and translation of th raptor towards the destined point
                              	myTransform.LookAt(finishPoint);
								myTransform.Translate(Vector3.forward * Time.deltaTime * speed);
						}
				}
		}
		
		/// <summary>
		/// Updates the check point.
		/// </summary>
		void UpdateCheckPoint()
		{
				// For example, in a four-point row with i at 3, the target becomes point 3 and i
				// goes to 4, which the check below wraps to 0.
				finishPoint = Path[assigned_Path] [i]; //update the point path to allow the monster to move to an specific point
				move = true; // facilitate the "ok" to allow the monster move
				i++; //next point of the path. just when this point is reached the code in the update allow to update this point again
				//if the index of the array of vector acquire the last value is set to 0 in order to create a continual loop 
				if (i > Path[assigned_Path].Length - 1)
				{
						i = 0;
				}
		}
		
		/// <summary>
		/// this method is for reinitializing the pay position of the ai to its first step base on the part assigned
		/// </summary>
		public void Reposition()
		{
		  // Teleports to the point after the current target, then advances i so UpdateCheckPoint
		  // aims at the one after that; for example, target 2 with i at 3 places it on point 3 and
		  // aims at point 0.
		  myTransform.position = Path [assigned_Path]	[i];
		  move = false;
		   i++;
		  if (i > Path[assigned_Path].Length - 1)
				{
						i = 0;
				}
				UpdateCheckPoint ();
			  dead = false;
		}
}
