/// <summary>
/// Records pass or fail state for fluent assertions on a wrapped value. The constructor unwraps a
/// Selector to its GameObject, or copies the failure flag from another Matcher. Each to* check
/// compares the stored value, flips its verdict once not() has been called, logs through
/// printError, sets _failed and returns the same instance so checks can be chained. Failure only
/// accumulates and is never cleared, and toPass and toFail read that accumulated flag at the end of
/// a chain.
/// </summary>
[System.Serializable()]
public class Matcher {
    /// <summary>
    /// The value the checks run against; it stays null when the constructor receives another
    /// Matcher, so value checks then see null.
    /// </summary>
    public object _actual;
    public object _negate;
    /// <summary>
    /// Starts false and is only ever set to true by a failing check, so one failure anywhere in a
    /// chain marks the whole chain.
    /// </summary>
    public object _failed;
    public object _showErrors;
    public Matcher(object actual, object showErrors) {
        _negate = false;
        _failed = false;
        _showErrors = showErrors;
        var type = actual.GetType();
        // The comparison is on the exact runtime type, so subclasses fall into the last branch. A
        // Selector is replaced by its GameObject through a dynamic call to getGameObject, so
        // position and visibility checks act on the scene object. A Matcher contributes only its
        // _failed flag: match(3).toEqual(4) quietly sets _failed, and expect on that Matcher then
        // logs from toPass.
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(type, typeof(Selector))) _actual = UnityScript.Lang.UnityRuntimeServices.Invoke(actual, "getGameObject", new object[] {  }, typeof(UnityEngine.MonoBehaviour)); else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(type, typeof(Matcher))) _failed = UnityScript.Lang.UnityRuntimeServices.GetProperty(actual, "_failed"); else _actual = actual;
    }
    public virtual void printError(object message) {
        // Suppressed when showErrors was false, which is how match builds a quiet Matcher; _failed
        // is set either way.
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(_showErrors)) UnityEngine.Debug.LogError(message);
    }
    public virtual Matcher toBeTruthy() {
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(_negate)) {
            // Compares against the boolean true with the runtime equality operator rather than
            // converting the value with ToBool.
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(_actual, true)) {
                printError(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", _actual), " not to be truthy"));
                _failed = true;
            }
        }
        else if (!(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(_actual, true))) {
            printError(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", _actual), " to be truthy"));
            _failed = true;
        }
        return this;
    }
    public virtual Matcher toBeFalsy() {
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(_negate)) {
            // Mirrors toBeTruthy, comparing against the boolean false with the same runtime
            // equality operator.
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(_actual, false)) {
                printError(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", _actual), " not to be falsy"));
                _failed = true;
            }
        }
        else if (!(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(_actual, false))) {
            printError(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", _actual), " to be falsy"));
            _failed = true;
        }
        return this;
    }
    public virtual Matcher toEqual(object expected) {
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(_negate)) {
            // The negated branch fails on equality and the plain branch on inequality, both
            // through the runtime equality operator.
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(_actual, expected)) {
                printError(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", _actual), " not to equal "), expected));
                _failed = true;
            }
        }
        else if (!(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(_actual, expected))) {
            // For an actual 3 and an expected 4 this logs "Expected 3 to equal 4".
            printError(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", _actual), " to equal "), expected));
            _failed = true;
        }
        return this;
    }
    public virtual Matcher toHavePosition(object expectedX, object expectedY, object expectedZ) {
        // Reads transform.position dynamically, so _actual must be an object with a transform
        // property, such as the GameObject taken from a Selector.
        var actualPos = UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(_actual, "transform"), "position");
        // Each coordinate is unboxed to float, so the arguments must be numbers the runtime can
        // convert.
        var expectedPos = new UnityEngine.Vector3(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(expectedX), Boo.Lang.Runtime.RuntimeServices.UnboxSingle(expectedY), Boo.Lang.Runtime.RuntimeServices.UnboxSingle(expectedZ));
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(_negate)) {
            // An exact match with no tolerance: expected (1, 2, 3) against an actual (1, 2,
            // 3.0001) gives a distance near 0.0001, which fails the plain check and passes the
            // negated one.
            if (UnityEngine.Vector3.Distance((UnityEngine.Vector3)actualPos, expectedPos) == 0) {
                printError(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", UnityScript.Lang.UnityRuntimeServices.GetProperty(_actual, "name")), " not to have position "), expectedPos), " but got "), actualPos));
                _failed = true;
            }
        }
        else if (UnityEngine.Vector3.Distance((UnityEngine.Vector3)actualPos, expectedPos) != 0) {
            printError(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", UnityScript.Lang.UnityRuntimeServices.GetProperty(_actual, "name")), " to have position "), expectedPos), " but got "), actualPos));
            _failed = true;
        }
        return this;
    }
    public virtual Matcher toBeVisible() {
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(_negate)) {
            // Visibility here means the renderer's enabled flag; whether the object is active is
            // not read.
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(_actual, "renderer"), "enabled"))) {
                printError(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", UnityScript.Lang.UnityRuntimeServices.GetProperty(_actual, "name")), " not to be visible"));
                _failed = true;
            }
        }
        else if (!(Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(_actual, "renderer"), "enabled")))) {
            printError(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", UnityScript.Lang.UnityRuntimeServices.GetProperty(_actual, "name")), " to be visible"));
            _failed = true;
        }
        return this;
    }
    public virtual Matcher toBeHidden() {
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(_negate)) {
            // Hidden is the exact inverse of visible, so not().toBeHidden() fails in the same
            // cases as toBeVisible().
            if (!(Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(_actual, "renderer"), "enabled")))) {
                printError(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", UnityScript.Lang.UnityRuntimeServices.GetProperty(_actual, "name")), " not to be hidden"));
                _failed = true;
            }
        }
        else if (Boo.Lang.Runtime.RuntimeServices.ToBool(UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(_actual, "renderer"), "enabled"))) {
            printError(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "Expected ", UnityScript.Lang.UnityRuntimeServices.GetProperty(_actual, "name")), " to be hidden"));
            _failed = true;
        }
        return this;
    }
    public virtual Matcher not() {
        // Nothing sets this back to false, so every check chained after it is negated too;
        // not().toBeVisible().toBeHidden() negates both.
        _negate = true;
        return this;
    }
    public virtual void toPass() {
        // Logs regardless of _showErrors, so it reports even for a Matcher made quiet by match.
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(_failed)) UnityEngine.Debug.LogError("Expected to pass but failed");
    }
    public virtual void toFail() {
        // Passes silently only when some earlier check, or the Matcher this one was built from,
        // has set _failed.
        if (!(Boo.Lang.Runtime.RuntimeServices.ToBool(_failed))) UnityEngine.Debug.LogError("Expected to fail but passed");
    }
}
