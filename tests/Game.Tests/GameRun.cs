using System;
using System.Collections.Generic;
using System.IO;
using Host;
using uFrame.Kernel;
using UniRx;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Starts the game through the host, in a fresh work folder, and records published events.</summary>
    public class GameRun
    {
        public readonly string WorkFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        public readonly List<object> Events = new List<object>();

        /// <summary>workFolder: boot again on an earlier run's folder, as a restart would.</summary>
        public GameRun(int frames = 3, string workFolder = null)
        {
            if (workFolder != null) WorkFolder = workFolder;
            GameHost.Boot(WorkFolder);
            uFrameKernel.EventAggregator.GetEvent<object>().Subscribe(e => Events.Add(e));
            GameHost.Frames(frames);
        }

        public T Resolve<T>(string name = null) where T : class { return uFrameKernel.Container.Resolve<T>(name); }
        public void Publish(object evt) { uFrameKernel.EventAggregator.Publish(evt); }
        public List<T> Published<T>() { return Events.FindAll(e => e is T).ConvertAll(e => (T)e); }
    }
}
