/*
 * Keeps a serialized body object reference; its per-frame Update is empty.
 */
using UnityEngine;

public class DebugButtonController : MonoBehaviour {

    [SerializeField] private GameObject body = null;

    void Update() {

    }
}
