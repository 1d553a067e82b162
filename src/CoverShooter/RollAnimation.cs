/*
 * Animator state behaviour that ends the roll on the CharacterMotor mapped to this animator. It
 * does so during IK passes once normalized time reaches End, and again when the state exits.
 */
using UnityEngine;

namespace CoverShooter {
public class RollAnimation : StateMachineBehaviour {
	[UnityEngine.Tooltip("Normalized time in the animation when to stop the process.")]
	[Range(0, 1)]
	public float End = 0.8f;							

	public override void OnStateExit( Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex )
	{
		CharacterMotor.animatorToMotorMap[animator].InputEndRoll();
	}

	public override void OnStateIK( Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex )
	{
		// With End at 0.8, this repeats on every IK frame from 80% of the clip until the state is
		// left.
		if (animatorStateInfo.normalizedTime >= End) {
			CharacterMotor.animatorToMotorMap[animator].InputEndRoll();
		}
	}
}	
}
