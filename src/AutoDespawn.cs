// A pooled effect that can be handed back to the pool.
using UnityEngine;

public class AutoDespawn : MonoBehaviour
{
	// Detaches the effect from whatever it follows and returns it to the pool.
	public void Despawn()
	{
		transform.parent = null;
		PoolBoss.Despawn(transform);
	}
}
