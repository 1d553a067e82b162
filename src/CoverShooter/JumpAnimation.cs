/*
 * Ends the motor's jump through InputEndJump once the state's normalized time reaches End, checked
 * on every IK pass. It calls InputEndJump again on state exit, so the jump also ends when that
 * point is never reached.
 */
using UnityEngine;

namespace CoverShooter
{
	/// <summary>State machine behaviour tracking the jump animation.</summary>
	public class JumpAnimation : StateMachineBehaviour
	{
		// Public members

		[Tooltip("Moment during the animation when to end the process.")]
		[Range(0.0f, 1.0f)]
		public float End = 0.75f;

		// Events

		public override void OnStateIK(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			// Once End is passed, the call repeats on each later IK pass of the state.
			if (animatorStateInfo.normalizedTime >= this.End)
			{ 
				CharacterMotor.animatorToMotorMap[animator].InputEndJump();
			}
		}

		public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			CharacterMotor.animatorToMotorMap[animator].InputEndJump();
		}
	}
}
