/// <summary>
/// Looks up a scene GameObject by name once, at construction, and lets tests move it or hand it to
/// a Matcher through getGameObject. The delegate types below give the signatures of the factories
/// and runners held by the test behaviour.
/// </summary>
[System.Serializable()]
public class Selector {
    public object _gameObject;
    public Selector(object selector) {
        // A selector that is not a string is coerced to a string name first; GameObject.Find
        // returns null when nothing matches.
        if (!(selector is System.String)) selector = Boo.Lang.Runtime.RuntimeServices.Coerce(selector, typeof(System.String));
        this._gameObject = UnityEngine.GameObject.Find((System.String)selector);
    }
    public virtual void moveTo(object x, object y, object z) {
        var position = new UnityEngine.Vector3(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(x), Boo.Lang.Runtime.RuntimeServices.UnboxSingle(y), Boo.Lang.Runtime.RuntimeServices.UnboxSingle(z));
        object transform = UnityScript.Lang.UnityRuntimeServices.GetProperty(_gameObject, "transform");
        Boo.Lang.Runtime.RuntimeServices.SetProperty(transform, "position", position);
        // Writes the changed transform back through the runtime's value-type propagation step.
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(_gameObject, "transform", transform) });
    }
    [Boo.Lang.DuckTyped()]
    public virtual object getGameObject() { return _gameObject; }
}

public delegate Selector SelectorFactory(object selector);

public delegate object BlockRunner(object name, object func);

public delegate Matcher MatcherFactory(object actual);

public delegate int TestRegistrar(object name, object func);
