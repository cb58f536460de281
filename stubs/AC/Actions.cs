// Stand-in for Adventure Creator's actions and action lists: an Interaction runs its actions in
// order, calls an action's Run again after the wait it returned until it returns 0, and follows a
// check's outcome (continue, stop, or skip to an index).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AC
{
    public enum ActionCategory { Custom }

    public enum ResultAction { Continue, Stop, Skip }

    public class Action
    {
        public bool isDisplayed;
        public ActionCategory category;
        public string title;
        public string description;
        public bool isRunning;

        public virtual float Run() { return 0f; }
    }

    public class ActionCheck : Action
    {
        public ResultAction resultActionTrue = ResultAction.Continue;
        public ResultAction resultActionFalse = ResultAction.Stop;
        public int skipActionTrue;
        public int skipActionFalse;

        public virtual bool CheckCondition() { return false; }
    }

    public class Interaction : MonoBehaviour
    {
        public List<Action> actions = new List<Action>();

        public void Interact()
        {
            StartCoroutine(RunActions());
        }

        private IEnumerator RunActions()
        {
            int index = 0;
            while (index < actions.Count)
            {
                Action action = actions[index];
                ActionCheck check = action as ActionCheck;
                if (check != null)
                {
                    bool result = check.CheckCondition();
                    ResultAction outcome = result ? check.resultActionTrue : check.resultActionFalse;
                    if (outcome == ResultAction.Stop) yield break;
                    index = outcome == ResultAction.Skip ? (result ? check.skipActionTrue : check.skipActionFalse) : index + 1;
                    continue;
                }
                float wait = action.Run();
                while (wait > 0f)
                {
                    yield return new WaitForSeconds(wait);
                    wait = action.Run();
                }
                index++;
            }
        }
    }
}
