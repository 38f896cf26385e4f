// Stand-in for Cartoon FX's auto-destruct helper as this project's pooled effects use it
// (CFX_AutoDestructShuriken1): Despawn returns the effect's object to its PoolBoss pool.
using UnityEngine;

public class CFX_AutoDestructShuriken1 : MonoBehaviour
{
	public void Despawn()
	{
		PoolBoss.Despawn(transform);
	}
}
