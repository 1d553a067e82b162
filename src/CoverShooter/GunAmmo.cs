/*
 * Writes the equipped gun's name and loaded bullet count into the sibling Text every LateUpdate,
 * also in edit mode. In play mode it then shows or hides that Text, based on whether the motor is
 * alive and has a gun.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoverShooter
{
	/// <summary>Script predefined for displaying the character's gun ammunition.</summary>
	[RequireComponent(typeof(Text))]
	[ExecuteInEditMode]
	public class GunAmmo : MonoBehaviour
	{
		// Public members
		
		[Tooltip("")]
		public CharacterMotor Motor;

		[Tooltip("Determines if the display is hidden when there is no gun.")]
		public bool HideWhenNone;

		[Tooltip("Determines if the display is hidden when the motor is dead.")]
		public bool HideWhenDead = true;
		
		// Private members
		
		Text _text;
		
		void Awake()
		{
			_text = GetComponent<Text>();
		}
		
		// Game logic
		
		void LateUpdate()
		{
			if (Motor == null)
			{
				return;
			}
			
			BaseGun gun = Motor.Weapon.Gun;
			
			// A gun that is not equipped counts as no gun, both for the label and for
			// HideWhenNone.
			if (!Motor.IsEquipped)
			{
				gun = null;
			}

			// With no gun the label is not cleared and keeps its last text.
			if (gun != null)
			{
				_text.text = gun.Name + " " + gun.LoadedBulletsLeft.ToString();
			}

			// Visibility changes only in play mode, so the Text stays enabled while editing.
			if (Application.isPlaying)
			{
				bool visible = true;
				
				if (Motor == null)
				{
					visible = !HideWhenNone;
				}
				else
				{
					visible = (Motor.IsAlive || !HideWhenDead) && (gun != null || !HideWhenNone);
				}
				
				_text.enabled = visible;
			}
		}
	}
}
