/*
 * An empty MonoBehaviour: it holds no fields and adds no behaviour.
 */
using UnityEngine;
using System;

[Serializable]
public class SelectAtmosphere_MyScript : MonoBehaviour {
}
