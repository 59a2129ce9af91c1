// Stand-in for the Unity engine: renderer, audio, animator and camera, without output. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    public class AudioSource : Behaviour
    {
        float level = 1;
        public bool mute;
        public bool isPlaying = true;

        public float volume
        {
            get => level;
            set => level = Math.Clamp(value, 0, 1);
        }

        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.all.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // No renderer: screen and world map one to one.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }
}
