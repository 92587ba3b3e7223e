/*
 * Abstract MonoBehaviour base for GameManager that only adds two string constants.
 */
using UnityEngine;

public abstract class MonoBehaviourBase : MonoBehaviour {

    public const string BaseKey = "PLACEHOLDER_KEY";
    public const string BaseKeyCopy = "PLACEHOLDER_KEY";
	protected MonoBehaviourBase() { }

}
