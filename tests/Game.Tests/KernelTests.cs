/*
 * Boots one GameRun and checks what the kernel leaves behind: the loaded flag, a single
 * KernelLoadedEvent recorded before a single GameReadyEvent, the event-system loader and game
 * manager service registered, the manager's EventManager set, and IntroScene reported Loaded.
 */
using System.Linq;
using uFrame.Kernel;
using Xunit;

namespace Game.Tests
{
    public class KernelTests
    {
        [Fact]
        public void BootLoadsSystemsAndServicesThenRegistersIntroSceneRoot()
        {
            var run = new GameRun();

            Assert.True(uFrameKernel.IsKernelLoaded);
            Assert.Single(run.Published<KernelLoadedEvent>());
            Assert.Single(run.Published<GameReadyEvent>());
            Assert.True(run.Events.FindIndex(e => e is KernelLoadedEvent) < run.Events.FindIndex(e => e is GameReadyEvent));
            Assert.Contains(uFrameKernel.Instance.SystemLoaders, l => l is EventSystemLoader);
            Assert.Contains(uFrameKernel.Instance.Services, s => s is GameManagerService);
            Assert.NotNull(run.Resolve<GameManagerViewModel>("GameManager").EventManager);
            Assert.Contains(run.Published<SceneLoaderEvent>(), e => e.State == SceneState.Loaded && e.Name == "IntroScene");
        }
    }
}
