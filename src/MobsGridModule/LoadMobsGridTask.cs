/*
 * Runs mobs-grid loading as an asynchronous task. Start fetches the grid manager registered for
 * the task's layer, subscribes to LoadingComplete before starting the load so a completion raised
 * during that call is still caught, and the handler detaches itself before completing the task.
 */
using SolleTo.Infrastructure;

namespace MobsGridModule
{
    public class LoadMobsGridTask : AsynchronousTask
    {
        private int layer_;
        private MobsGridManager mobsGridManager_;

        public LoadMobsGridTask(int layer)
        {
            layer_ = layer;
        }

        public override void Start()
        {
            Shared.Get(out mobsGridManager_, layer_);

            mobsGridManager_.LoadingComplete += HandleLoadingComplete;
            mobsGridManager_.LoadAllMobsGrids();
        }

        private void HandleLoadingComplete()
        {
            mobsGridManager_.LoadingComplete -= HandleLoadingComplete;
            Complete();
        }
    }
}
