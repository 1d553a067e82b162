/*
 * Mirrors whether the animator is inside the grenade state onto the mapped CharacterMotor's
 * internalIsGrenadeAnimation flag, setting it on state entry and clearing it on exit through
 * animatorToMotorMap.
 */
using UnityEngine;

namespace CoverShooter
{
	/// <summary>State machine behaviour tracking the grenade animation.</summary>
	public class GrenadeAnimation : StateMachineBehaviour
	{
		// Events

		public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			CharacterMotor.animatorToMotorMap[animator].internalIsGrenadeAnimation = true;
		}

		public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			CharacterMotor.animatorToMotorMap[animator].internalIsGrenadeAnimation = false;
		}
	}
}
