// Stand-in for the Standard Assets first person controller: the game only switches it on and off.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson {

    public class FirstPersonController : MonoBehaviour {
    }
}
