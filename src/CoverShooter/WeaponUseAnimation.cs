using UnityEngine;


namespace CoverShooter
{
	/// <summary>
	/// The weapon use animation is used to inform the character motor when it should execute its weapon use event.
	/// This class makes it possible to synchronize weapon use with animation events.
	/// </summary>
	public class WeaponUseAnimation : StateMachineBehaviour
	{
		/// <summary>
		/// Moment inside the animation when the weapon is used.
		/// </summary>
		[Tooltip("Moment inside the animation when the weapon is used.")]
		[Range(0.0f, 1.0f)]
		public float Moment = 0.5f;
		
		/// <summary>
		/// Marks the motor as in a tool animation for as long as this state runs.
		/// </summary>
		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			// Report to the character motor that we're now using a tool.
			CharacterMotor.animatorToMotorMap[animator].internalIsToolAnimation = true;
		}

        public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            // Report to the character motor that we're no longer using a tool.
            CharacterMotor.animatorToMotorMap[animator].internalIsToolAnimation = false;
            //For Weapon Use
            CharacterMotor.animatorToMotorMap[animator].InputUseWeapon();
        }

        public override void OnStateIK(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
            // Notify the character motor if it should use the weapon.
            if (animatorStateInfo.normalizedTime >= Moment)  
                CharacterMotor.animatorToMotorMap[animator].InputUseWeapon();
		}
	}
}
