// Stand-in for the waypoint mover hoMove, outside code: the scripts only switch it on and off.
using UnityEngine;

public class hoMove : MonoBehaviour
{
}
