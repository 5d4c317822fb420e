/*
 * Wraps InputMediator to log its decisions. Each ProcessInput call and each fixed-update tick
 * gathers the entries validated, the validator that rejected one, and the resulting action into
 * one buffer. The buffer is then written as a single log record. Because it hooks the overridable
 * Validate and Report steps, the log follows the base's order exactly. A tick's record is written
 * only while hold instances remain after the base has dropped the released ones.
 */
using System.Text;
using SolleTo.Infrastructure;

namespace InteractiveInputModule
{
    public class DebugInputMediator : InputMediator
    {
        private StringBuilder debugLog_;

        private InteractiveInputModel model_;

        public override void Init()
        {
            // model_ is fetched before base.Init, and its change event logs every dispatched
            // action separately from the buffered report.
            GetSharedObject<InteractiveInputModel>(out model_);
            model_.InputActionChanged.Subscribe(HandleInputActionChanged);


            debugLog_ = new StringBuilder();
            base.Init();
        }

        private void HandleInputActionChanged()
        {
            Log.Info("InputMediator Action: {0}", model_.InputAction);
        }

        public override void ProcessInput(InputSource source)
        {
            debugLog_.Length = 0;
            LogAppendLine("ProcessInput " + source);
            base.ProcessInput(source);
            LogDump();
        }

        protected override void Report(InteractiveInputInstance instance, bool skipUpdate)
        {
            base.Report(instance, skipUpdate);
            LogAppendLine("Result = " + model.InputAction);
        }

        protected override void UnityUpdate()
        {
            debugLog_.Length = 0;
            base.UnityUpdate();
            LogAppendLine("Result = " + model.InputAction);
            if (holdInstances.Count > 0)
            {
                LogDump();
            }
        }

        protected override bool Validate(InteractiveInputInstance instance)
        {
            LogAppendLine("Validate " + instance.entry.Title);
            InputValidator validator;
            bool result = Validate(instance, out validator);
            // validator is read only on failure, when it holds the delegate that returned false;
            // on success it can be null if no validators are registered.
            LogAppendLine(result ? "\tsuccess" : string.Format("\t{0}: invalid", validator.Method.Name));
            return result;
        }

        private void LogAppendLine(string message)
        {
            debugLog_.AppendLine(message);
        }

        private void LogDump(string format = null, params object[] @params)
        {
            if (string.IsNullOrEmpty(format))
            {
                Log.Info("InputMediator report {0}", debugLog_);
                debugLog_.Length = 0;
            }
            else
            {
                Log.Info("InputMediator report " + format, @params);
            }
        }
    }
}
