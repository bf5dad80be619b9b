using System.Collections;
using UnityEngine;

namespace Welravia.Util
{
    /// <summary>
    /// A coroutine that can be started later, paused, resumed, stopped and restarted with a new
    /// routine. It runs on a hidden TaskManager object that outlives scene loads, so it does not
    /// depend on the MonoBehaviour that made it. Nested yields (WaitForSeconds, ...) pass through.
    /// </summary>
    public class Task
    {
        public delegate void FinishedHandler(bool manual);

        /// <summary>Raised when the routine ends; manual is true when Stop ended it.</summary>
        public event FinishedHandler Finished;

        private TaskManager.TaskState _task;

        public bool Running { get { return _task.Running; } }

        public bool Paused { get { return _task.Paused; } }

        public Task(IEnumerator c, bool autoStart = true)
        {
            _task = TaskManager.CreateTask(c);
            _task.Finished += TaskFinished;
            if (autoStart) Start();
        }

        public void Start()
        {
            _task.Start();
        }

        public void Stop()
        {
            _task.Stop();
        }

        public void Pause()
        {
            _task.Pause();
        }

        public void Unpause()
        {
            _task.Unpause();
        }

        /// <summary>
        /// Stops the current routine and starts the given one in its place (unpaused).
        /// </summary>
        public void Restart(IEnumerator c)
        {
            _task.Finished -= TaskFinished;
            _task.Stop();
            _task = TaskManager.CreateTask(c);
            _task.Finished += TaskFinished;
            Start();
        }

        private void TaskFinished(bool manual)
        {
            FinishedHandler handler = Finished;
            if (handler != null) handler(manual);
        }
    }

    /// <summary>
    /// Runs the routines of the Tasks.
    /// </summary>
    public class TaskManager : MonoBehaviour
    {
        public class TaskState
        {
            public bool Running { get { return _running; } }

            public bool Paused { get { return _paused; } }

            public delegate void FinishedHandler(bool manual);

            public event FinishedHandler Finished;

            private IEnumerator _coroutine;
            private bool _running;
            private bool _paused;
            private bool _stopped;

            public TaskState(IEnumerator c)
            {
                _coroutine = c;
            }

            public void Pause()
            {
                _paused = true;
            }

            public void Unpause()
            {
                _paused = false;
            }

            public void Start()
            {
                // A started or stopped state does not run again; Task.Restart makes a new one.
                if (_running || _stopped) return;
                _running = true;
                Instance.StartCoroutine(CallWrapper());
            }

            public void Stop()
            {
                _stopped = true;
                _running = false;
            }

            private IEnumerator CallWrapper()
            {
                IEnumerator e = _coroutine;
                while (_running)
                {
                    if (_paused)
                    {
                        yield return null;
                    }
                    else if (e != null && e.MoveNext())
                    {
                        yield return e.Current;
                    }
                    else
                    {
                        _running = false;
                    }
                }

                FinishedHandler handler = Finished;
                if (handler != null) handler(_stopped);
            }
        }

        private static TaskManager _singleton;

        private static TaskManager Instance
        {
            get
            {
                // Unity's null rules make a destroyed manager null here, so a new one is made.
                if (_singleton == null)
                {
                    GameObject go = new GameObject("TaskManager");
                    DontDestroyOnLoad(go);
                    _singleton = go.AddComponent<TaskManager>();
                }
                return _singleton;
            }
        }

        public static TaskState CreateTask(IEnumerator coroutine)
        {
            return new TaskState(coroutine);
        }
    }
}
