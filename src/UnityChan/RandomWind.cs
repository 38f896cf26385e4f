/*
 * Every frame, sets each spring bone's force from SpringManager to an x-axis wind. The wind is
 * Perlin noise sampled at Time.time, giving about 0 to windPower. When wind is inactive, the force
 * is set to zero so the bones settle.
 */
using UnityEngine;

namespace UnityChan
{
	public class RandomWind : MonoBehaviour {

		SpringBone[] springBones;

		public float windPower = 1;
		public bool isWindActive = true;
	
		void Start () 
		{
			springBones = GetComponent<SpringManager>().springBones;		
		}
		
		void Update ()
		{
			Vector3 Wind=Vector3.zero;
			if (isWindActive)
			{	
				Wind = new Vector3 (Mathf.PerlinNoise (Time.time, 0f) * windPower, 0f, 0f);
			}

			for (int i = 0; i < springBones.Length; i++)
			{
				springBones [i].springForce = Wind;
			}
		}
	}
}
