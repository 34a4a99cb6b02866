internal sealed class ConditionalBlockTracker
{
    int _nestingLevel;
    bool _isActive = true;
    /// <summary>
    /// -1 means no branch is being skipped; otherwise it is the nesting level at which skipping
    /// began.
    /// </summary>
    int _skipLevel = -1;
    System.Collections.Generic.Stack<bool> _reactivateOnExit = new System.Collections.Generic.Stack<bool>();
    public ConditionalBlockTracker Copy
    {
        get
        {
            // MemberwiseClone shares the stack reference, so the field is reassigned below.
            ConditionalBlockTracker a = (ConditionalBlockTracker)MemberwiseClone();
            a._reactivateOnExit = _g898._g717<bool>(_reactivateOnExit, null);
            return a;
        }
    }
    public bool IsActive
    {
        get { return _isActive; }
        // Ignored while skipping, so nested blocks cannot turn output back on.
        set { if (_skipLevel == -1) _isActive = value; }
    }
    public void SwitchBranch(bool clearReactivation)
    {
        if (_skipLevel == -1)
        {
            // If a branch was already taken, skip the rest of this block.
            if (_isActive)
                _skipLevel = _nestingLevel;
            else
                _isActive = true;
            if (clearReactivation && _reactivateOnExit.Count > 0 && _reactivateOnExit.Peek())
            {
                _reactivateOnExit.Pop();
                _reactivateOnExit.Push(false);
            }
        }
    }
    public void EnterBlock(bool reactivateOnExit)
    {
        _nestingLevel++;
        if (_skipLevel == -1)
        {
            _isActive = true;
            _reactivateOnExit.Push(reactivateOnExit);
        }
    }
    public void ExitBlock()
    {
        if (_skipLevel == _nestingLevel)
            _skipLevel = -1;
        // Pops only when not skipping, matching EnterBlock, which pushes only then.
        if (_skipLevel == -1 && _reactivateOnExit.Count > 0 && _reactivateOnExit.Pop())
            _isActive = true;
        if (_nestingLevel > 0)
            _nestingLevel--;
    }
}
