/*
 * Holds one particle GameObject reference set in the inspector, with no behavior.
 */
using UnityEngine;

//演出のパーティクル
public class EffectParticleSet : MonoBehaviour
{
	public GameObject particles;
}
