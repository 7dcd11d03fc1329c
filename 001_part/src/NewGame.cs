using UnityEngine;

[System.Serializable]
public class NewGame : MonoBehaviour
{
}
