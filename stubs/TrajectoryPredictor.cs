// Stand-in for the trajectory predictor asset: the aim line it draws is drawing, so it is a
// MonoBehaviour that Fire turns on and off and nothing more.
using UnityEngine;

public class TrajectoryPredictor : MonoBehaviour { }
