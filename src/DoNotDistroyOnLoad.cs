/*
 * Destroys its own GameObject when GameManager raises OnSceneChanged.
 */
using UnityEngine;

public class DoNotDistroyOnLoad : MonoBehaviour
{
  void Awake()
  {
    GameManager.OnSceneChanged += Destroy;
  }

  void Destroy()
  {
    Destroy(this.gameObject);
  }
}
