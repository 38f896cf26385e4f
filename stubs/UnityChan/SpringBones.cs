// Stand-in for the UnityChan spring-bone package (UnityChan.SpringBone, UnityChan.SpringManager):
// hair/cloth bones with their spring settings, and the manager that holds the bones it drives.
// No bone simulation is run; the settings are kept as the scripts (and RandomWind) write them.
using UnityEngine;

namespace UnityChan
{
	public class SpringBone : MonoBehaviour
	{
		public float stiffnessForce = 0.01f;
		public float dragForce = 0.4f;
		// Outside force on the bone (RandomWind's wind).
		public Vector3 springForce = new Vector3(0f, -0.0001f, 0f);
		public float threshold = 0.01f;
	}

	public class SpringManager : MonoBehaviour
	{
		// The bones driven; left unset or empty, the bones under this object.
		public SpringBone[] springBones;

		void Awake()
		{
			if (springBones == null || springBones.Length == 0) springBones = GetComponentsInChildren<SpringBone>(true);
		}
	}
}
