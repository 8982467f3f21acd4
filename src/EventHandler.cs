/*
 * Static pause, resume and restart events; each raise method invokes subscribers only when at
 * least one exists, so calling it with none attached does nothing.
 */
using UnityEngine;

public class EventHandler : MonoBehaviour
{
  public delegate void GameEventHandler();
  
  public static event GameEventHandler GamePause;
  public static event GameEventHandler GameResume;
  public static event GameEventHandler GameRestart;

  public static void ResumeGame()
  {
    if(GameResume != null)
    {
      GameResume();
    }
  }
  public static void PauseGame()
  {
    if(GamePause != null)
    {
      GamePause();
    }
  }

  public static void RestartGame()
  {
    if(GameRestart != null)
    {
      GameRestart();
    }
  }
}
