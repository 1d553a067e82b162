/*
 * Keeps the cursor locked and hidden during play and frees it when Escape is pressed. A left click
 * locks it again, and a click wins over Escape in the same frame.
 */
using UnityEngine;
using ControlFreak2;

namespace CoverShooter {
public class MouseLock : MonoBehaviour
{
   private bool _isLocked = true;

   

   private void LateUpdate()
   {
      if (CF2Input.GetKeyDown(KeyCode.Escape)) _isLocked = false;
      if (CF2Input.GetMouseButtonDown(0))      _isLocked = true;
      if (_isLocked)
      {
           CFCursor.lockState = CursorLockMode.Locked;

           CFCursor.visible = false;
      }
      else
      {
           CFCursor.lockState = CursorLockMode.None;
           CFCursor.visible = true;
      }
   }
}
}
