// Stand-in for Unity's Animator: a controller holding parameters, clips and state machine
// behaviours. Parameter values are kept; a trigger or Play that names a clip plays that clip as a
// state for its length, calling the behaviours' enter, update and exit.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimatorControllerParameter
    {
        public string name;
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
        public AnimatorControllerParameter[] parameters = new AnimatorControllerParameter[0];
        public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        private readonly Dictionary<string, bool> values = new Dictionary<string, bool>();
        private AnimationClip state;
        private float stateTime;

        public AnimatorControllerParameter[] parameters
        {
            get { return runtimeAnimatorController == null ? new AnimatorControllerParameter[0] : runtimeAnimatorController.parameters; }
        }

        /// <summary>The clip playing as the current state, or null.</summary>
        public string currentState { get { return state == null ? null : state.name; } }

        public void SetBool(string name, bool value) { values[name] = value; }
        public bool GetBool(string name) { bool v; return values.TryGetValue(name, out v) && v; }

        public void SetTrigger(string name)
        {
            // The value stays true because no transition consumes it, while Unity resets a trigger
            // once a transition uses it.
            values[name] = true;
            Play(name);
        }

        public void Play(string stateName)
        {
            AnimationClip clip = runtimeAnimatorController == null ? null : runtimeAnimatorController.animationClips.FirstOrDefault(c => c.name == stateName);
            if (clip == null) return;
            if (state != null) Notify((b, info) => b.OnStateExit(this, info, 0));
            state = clip;
            stateTime = 0;
            Notify((b, info) => b.OnStateEnter(this, info, 0));
        }

        internal void Advance(float deltaTime)
        {
            if (state == null) return;
            stateTime += deltaTime;
            Notify((b, info) => b.OnStateUpdate(this, info, 0));
            if (stateTime < state.length) return;
            Notify((b, info) => b.OnStateExit(this, info, 0));
            // The state ends once its clip has run, leaving no state, whereas Unity stays in a
            // state until a transition leaves it.
            state = null;
        }

        private void Notify(System.Action<StateMachineBehaviour, AnimatorStateInfo> call)
        {
            AnimatorStateInfo info = new AnimatorStateInfo { normalizedTime = state.length > 0 ? stateTime / state.length : 1 };
            foreach (StateMachineBehaviour b in runtimeAnimatorController.behaviours.ToList()) call(b, info);
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, even for a clip that doesn't loop, while Unity's goes
        /// false when such a clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
