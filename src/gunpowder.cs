/// <summary>
/// Runs queued test callbacks one per scene load. Start calls run when the static queue is empty;
/// otherwise it pops one callback and invokes it, then reloads the scene named "test" so that Start
/// runs again. Static fields keep the queue and the finished flag across reloads. Among the
/// delegate fields, it queues a function, describe and context call theirs at once, and expect and
/// match build loud or silent Matchers.
/// </summary>
[System.Serializable()]
public class gunpowder : UnityEngine.MonoBehaviour {
    public SelectorFactory _ = new SelectorFactory(delegate (object selector) { return new Selector(selector); });
    public BlockRunner context = new BlockRunner(delegate (object name, object func) { return Boo.Lang.Runtime.RuntimeServices.InvokeCallable(func, new object[0]); });
    public BlockRunner describe = new BlockRunner(delegate (object name, object func) { return Boo.Lang.Runtime.RuntimeServices.InvokeCallable(func, new object[0]); });
    public MatcherFactory expect = new MatcherFactory(delegate (object actual) { return new Matcher(actual, true); });
    public MatcherFactory match = new MatcherFactory(delegate (object actual) { return new Matcher(actual, false); });
    public TestRegistrar it = new TestRegistrar(delegate (object name, object func) { return testsToRun.Push(func); });
    [System.NonSerialized()]
    public static bool testsFinished;
    [System.NonSerialized()]
    public static global::UnityScript.Lang.Array testsToRun = new global::UnityScript.Lang.Array();
    public virtual void run() {
    }
    public virtual void Start() {
        if (!(testsFinished)) {
            if (testsToRun.length == 0) run(); else {
                // Set before invoking, so the final test still runs and the next load skips the
                // reload.
                if (testsToRun.length == 1) testsFinished = true;
                var callback = testsToRun.Pop();
                Boo.Lang.Runtime.RuntimeServices.InvokeCallable(callback, new object[0]);
            }
            UnityEngine.Application.LoadLevel("test");
        }
    }
    public virtual void Main() {
    }
}
