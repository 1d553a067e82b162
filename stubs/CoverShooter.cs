// Stand-in for the parts of the CoverShooter package that the scripts use (not its code): the
// character motor with the flags of the processes that its animation states report on, the gun,
// the hit and the health listener.
using System.Collections.Generic;
using UnityEngine;

namespace CoverShooter
{
    public class CharacterMotor : MonoBehaviour
    {
        public static Dictionary<Animator, CharacterMotor> animatorToMotorMap = new Dictionary<Animator, CharacterMotor>();

        public WeaponDescription Weapon;
        public bool IsEquipped;
        public bool IsAlive = true;
        public bool internalIsGrenadeAnimation;
        public bool internalIsToolAnimation;

        // Processes under way, each ended by the input that its animation state sends.
        public bool IsGettingHit, IsJumping, IsRolling, IsLoadingBullet, IsLoadingMagazine, IsPumping, IsUsingWeapon;

        void Awake()
        {
            Animator animator = GetComponent<Animator>();
            if (animator != null) animatorToMotorMap[animator] = this;
        }

        public void InputGetHit() => IsGettingHit = true;
        public void CancelGetHit(float delay, bool isInstant) => IsGettingHit = false;
        public void InputEndJump() => IsJumping = false;
        public void InputEndRoll() => IsRolling = false;
        public void InputEndBulletLoad() => IsLoadingBullet = false;
        public void InputEndMagazineLoad() => IsLoadingMagazine = false;
        public void InputEndPump() => IsPumping = false;
        public void InputUseWeapon() => IsUsingWeapon = false;
    }

    public struct WeaponDescription
    {
        public BaseGun Gun;
    }

    public class BaseGun : MonoBehaviour
    {
        public string Name;
        public int LoadedBulletsLeft;
    }

    public struct Hit
    {
    }

    public enum ReloadType { Bullet, Magazine, Pump }

    public interface ICharacterHealthListener
    {
        void OnDead();
        void OnResurrect();
    }

    public class Crosshair : MonoBehaviour
    {
        public static bool GameComplete;
    }
}
