// Stand-in for Adventure Creator's scene objects and managers: hotspots (a click on an active
// hotspot's collider runs its interaction), markers, player starts, cameras, players, the settings
// and the KickStarter that holds them, global variables, and the visibility lock.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AC
{
    public enum InputMethod { MouseAndKeyboard, KeyboardOrController, TouchScreen }
    public enum CameraPerspective { TwoD, TwoPointFiveD, ThreeD }
    public enum MovementMethod { PointAndClick, Direct, StraightToCursor, Drag, None, FirstPerson }
    public enum MoveMethod { Linear, Smooth, Curved, EaseIn, EaseOut, CustomCurve }

    public class Hotspot : MonoBehaviour
    {
        private bool isOn = true;
        public Interaction useInteraction;

        public void TurnOn() { isOn = true; }
        public void TurnOff() { isOn = false; }
        public bool IsOn() { return isOn; }

        void Update()
        {
            if (!isOn || useInteraction == null || !Input.GetMouseButtonDown(0) || Camera.main == null) return;
            if (Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition), 100).Any(h => h.transform == transform))
                useInteraction.Interact();
        }
    }

    public class Marker : MonoBehaviour { }

    public class _Camera : MonoBehaviour
    {
        public Camera _camera;

        public void ResetTarget() { }
    }

    public class PlayerStart : Marker
    {
        public _Camera cameraOnStart;
    }

    public class MainCamera : MonoBehaviour
    {
        public _Camera attachedCamera;

        /// <summary>
        /// The transition time and move method are ignored: the new camera takes over at once,
        /// where Adventure Creator can blend to it over time.
        /// </summary>
        public void SetGameCamera(_Camera newCamera, float transitionTime, MoveMethod moveMethod)
        {
            attachedCamera = newCamera;
        }
    }

    public class Player : MonoBehaviour
    {
        public Transform spriteChild;

        public void Teleport(Vector3 position, bool recalculateActivePathFind) { transform.position = position; }
        public void SetRotation(Quaternion rotation) { transform.rotation = rotation; }
    }

    public class PlayerPrefab
    {
        public Player playerOb;
        public int ID;
    }

    public class SettingsManager
    {
        public InputMethod inputMethod;
        public CameraPerspective cameraPerspective;
        public MovementMethod movementMethod;
        public List<PlayerPrefab> players = new List<PlayerPrefab>();
    }

    public class SceneSettings
    {
        public PlayerStart defaultPlayerStart;
    }

    public class SaveSystem
    {
        /// <summary>
        /// This body is empty, so no player data is recorded, unlike Adventure Creator, which
        /// stores the current player's data for saving.
        /// </summary>
        public void SaveCurrentPlayerData() { }
    }

    public static class KickStarter
    {
        public static SettingsManager settingsManager = new SettingsManager();
        public static SceneSettings sceneSettings = new SceneSettings();
        public static SaveSystem saveSystem = new SaveSystem();
        public static MainCamera mainCamera;
        public static Player player;

        /// <summary>Hides the current player and makes the given one the player, facing the given
        /// rotation.</summary>
        public static void ResetPlayer(Player ref_player, int ID, bool resetReferences, Quaternion _rotation, bool keepInventory)
        {
            if (player != null && player != ref_player) player.gameObject.SetActive(false);
            ref_player.gameObject.SetActive(true);
            ref_player.transform.rotation = _rotation;
            player = ref_player;
        }
    }

    public class LimitVisibility : MonoBehaviour
    {
        public bool isLockedOff;
    }

    public class GVar
    {
        public int id;
        public int val;
    }

    public class PresetValue
    {
        public int id;
        public int val;

        public PresetValue(GVar _gVar)
        {
            id = _gVar.id;
            val = _gVar.val;
        }
    }

    /// <summary>Integer and boolean globals by id; a boolean is an integer that is 1 when true.</summary>
    public static class GlobalVariables
    {
        private static readonly List<GVar> vars = new List<GVar>();

        public static GVar GetVariable(int id)
        {
            GVar v = vars.FirstOrDefault(g => g.id == id);
            // An id with no variable yet gets a new one with value 0, instead of the null that
            // Adventure Creator gives.
            if (v == null) vars.Add(v = new GVar { id = id });
            return v;
        }

        public static void SetIntegerValue(int id, int value, bool synchronise) { GetVariable(id).val = value; }
        public static bool GetBooleanValue(int id) { return GetVariable(id).val == 1; }
    }
}
