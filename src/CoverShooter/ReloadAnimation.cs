/*
 * Animator state behaviour that tells the CharacterMotor tied to this animator that a reload step
 * has finished, calling the bullet, magazine or pump method according to Type. It signals on every
 * IK pass once the state's normalized time reaches End, and again when the state exits, so one
 * pass through the state can notify the motor several times.
 */
using UnityEngine;

namespace CoverShooter {
public class ReloadAnimation : StateMachineBehaviour {
	[UnityEngine.Tooltip("Normalized time in the animation when to stop the process.")]
	[Range(0, 1)]
	public float End = 0.9f;							
	[UnityEngine.Tooltip("Type of the reload process.")]
	public ReloadType Type;								

	public override void OnStateExit( Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex )
	{
		var motor = CharacterMotor.animatorToMotorMap[animator];

		switch (Type) {
		
		// Load single bullet.
		case ReloadType.Bullet:
			motor.InputEndBulletLoad();
			break;

		// Load magazine.
		case ReloadType.Magazine:
			motor.InputEndMagazineLoad();
			break;

		// Pump.
		case ReloadType.Pump:
			motor.InputEndPump();
			break;
		}
	}

	public override void OnStateIK( Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex )
	{
		// OnStateIK runs only when the layer has its IK pass enabled. With End at 0.9, every IK
		// frame from 90% of the clip onward repeats the call.
		if (animatorStateInfo.normalizedTime >= End) {
			var motor = CharacterMotor.animatorToMotorMap[animator];

			switch (Type) {
			
			// Load single bullet.
			case ReloadType.Bullet:
				motor.InputEndBulletLoad();
				break;

			// Load magazine.
			case ReloadType.Magazine:
				motor.InputEndMagazineLoad();
				break;

			// Pump.
			case ReloadType.Pump:
				motor.InputEndPump();
				break;
			}
		}
	}
}
}
