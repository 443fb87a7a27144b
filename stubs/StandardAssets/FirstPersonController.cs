// Stand-in for Unity Standard Assets' FirstPersonController: while enabled it walks its
// CharacterController by the Horizontal/Vertical virtual axes, along its right and forward, at
// 5 units a second. No looking, jumping or head bob.
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityStandardAssets.Characters.FirstPerson
{
	public class FirstPersonController : MonoBehaviour
	{
		const float WalkSpeed = 5;

		public bool m_UseHeadBob = true;

		void Update()
		{
			var controller = GetComponent<CharacterController>();
			if (controller == null) return;
			var input = new Vector3(CrossPlatformInputManager.GetAxis("Horizontal"), 0, CrossPlatformInputManager.GetAxis("Vertical"));
			if (input.sqrMagnitude > 1) input.Normalize();
			controller.Move((transform.right * input.x + transform.forward * input.z) * (WalkSpeed * Time.deltaTime));
		}
	}
}
