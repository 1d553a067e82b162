/*
 * Forwards entry and exit of the get-hit animator state to the CharacterMotor mapped to the
 * animator in animatorToMotorMap: entry starts the hit, exit cancels it.
 */
using UnityEngine;

namespace CoverShooter
{
	/// <summary>State machine behaviour tracking the get hit animation.</summary>
	public class GetHitAnimation : StateMachineBehaviour
	{
		// Events

		public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			CharacterMotor.animatorToMotorMap[animator].InputGetHit();
		}

		public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			CharacterMotor.animatorToMotorMap[animator].CancelGetHit(0.3f, false);
		}
	}
}
