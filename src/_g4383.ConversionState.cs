using System.Collections.Generic;

sealed partial class _g4383
{
    public const string OnInitToken = "oninit_token";
    public const string InstanceDataInitialized = "instanceDataInitialized";
    bool EmittedInstanceData;
    int NextColumnNumber;
    StatementInfo FirstStmt;
    int PreproDepth;
    bool PreviousElifPassed;
    bool InsideInterface;
    bool InsideProperty;
    bool InsideEvent;
    bool InsideSwitch;
    bool InsideUsing;
    bool IsLeftSideAssignment;
    bool IsNormalMethod;
    bool ObjectCreationPending;
    bool IsRemoveHandlerPending;
    bool InsideLambda;
    bool InsideQuery;
    bool InsideAttribute;

    static _g4383 CurrentData;

    public bool IsReconversion { get; private set; }
    public bool RequiresInstanceData { get; private set; }

    Dictionary<string, string> PropertyFields = new Dictionary<string, string>();
    int CountOfPreviousStmts = -1;
    string CurrentAccessor = "";
    string CurrentTypeName = "";
    Stack<bool> ElifPassedStack = new Stack<bool>();
    string VisibilityModifierInInterfaceImplementations = "";
    List<string> PossibleCompleteExpressions = new List<string>();
    List<PendingElement> DelayedElements = new List<PendingElement>();
    List<NewExpressionInfo> NewExpressions = new List<NewExpressionInfo>();
    TryBlockInfoStack TryBlockStack = new TryBlockInfoStack();
    InterpolatedStringInfo InterpolatedString = new InterpolatedStringInfo();

    public string frag { get; private set; } = "";
    public string text { get; private set; } = "";
    public Stack<ForLoopInfo> ForLoopStack { get; private set; } = new Stack<ForLoopInfo>();
    public InterfacePropertyData InterfacePropertyInfo { get; private set; } = new InterfacePropertyData();
    public RightSideCallData RightSideCallInfo { get; private set; } = new RightSideCallData();
    public LambdaData LambdaInfo { get; private set; } = new LambdaData();
    public Stack<string> EnclosingMethodNames { get; private set; } = new Stack<string>();
    public Stack<MethodParamStackItem> ArgInfoStack { get; private set; } = new Stack<MethodParamStackItem>();
    public string VisibilityModifierForStmtLevelItems { get; private set; } = "";

    _g4383() { }

    public _g4383 ShallowCopy {
        get {
            _g4383 copy = (_g4383)this.MemberwiseClone();
            copy.RightSideCallInfo = RightSideCallInfo.ShallowCopy;
            copy.PropertyFields = new Dictionary<string, string>(PropertyFields);
            copy.ForLoopStack = _g898._g717(ForLoopStack, null);
            copy.ElifPassedStack = _g898._g717(ElifPassedStack, null);
            copy.PossibleCompleteExpressions = _g898._g717(PossibleCompleteExpressions, null);
            copy.InterfacePropertyInfo = InterfacePropertyInfo.ShallowCopy;
            copy.DelayedElements = _g898._g717(DelayedElements, c => c.ShallowCopy);
            copy.ArgInfoStack = _g898._g717(ArgInfoStack, c => c.ShallowCopy);
            copy.NewExpressions = _g898._g717(NewExpressions, c => c.ShallowCopy);
            copy.TryBlockStack = TryBlockStack.ShallowCopy;
            copy.LambdaInfo = LambdaInfo.ShallowCopy;
            copy.InterpolatedString = InterpolatedString.ShallowCopy;
            copy.EnclosingMethodNames = _g898._g717(EnclosingMethodNames, null);
            return copy;
        }
    }

    public static string ConvertFragment(string code, bool keepComments = true,
            _g4383 data = null, bool isFragment = false) {
        try {
            CurrentData = data?.ShallowCopy;
            return _g583(code, true, isFragment, keepComments, "");
        } finally { CurrentData = null; }
    }

    public static string Reconvert(string code, _g4383 data) {
        if (data == null)
            return code;
        try {
            CurrentData = data.ShallowCopy;
            CurrentData.IsReconversion = true;
            return _g583(code, true, true, true, "");
        } finally { CurrentData = null; }
    }
}
