/*
 * Puts the referenced particle system's renderer on the Default sorting layer at Start.
 */
using UnityEngine;

public class ParticleSortingLayer : MonoBehaviour {

	[SerializeField]
	private ParticleSystem particleSystem;

	string _sortingLayerName = "Default";

	void  Start (){

		particleSystem.GetComponent<Renderer> ().sortingLayerName = _sortingLayerName;
	}
}
