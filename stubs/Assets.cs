// Stand-ins for the third-party assets that GameController only turns on and off with enabled:
// the helicopter's flight controller and rotors, the camera and the radar. They do nothing.
using UnityEngine;

public class HelicopterController : MonoBehaviour { }

public class HeliRotorController : MonoBehaviour { }

public class RCCCarCamera : MonoBehaviour { }

public class RadarSystem : MonoBehaviour { }
