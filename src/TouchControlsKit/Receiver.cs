/*
 * Serializable pairing of a GameObject with an enabled flag, defaulting true.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace TouchControlsKit
{
    [Serializable]
    public class Receiver
    {
        public GameObject receiver;

        public bool enabled = true;
    }

}
