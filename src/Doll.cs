/*
 * Holds public GameObject slots for the doll's current parts; Start does nothing.
 */
using UnityEngine;

public class Doll : MonoBehaviour {

  public GameObject actual_hair,actual_clothes_up,actual_clothes_down, actual_feet, actual_accessory_head, actual_accessory_hand, actual_glasses, actual_hand_other;

  void Start () {

  }

}
