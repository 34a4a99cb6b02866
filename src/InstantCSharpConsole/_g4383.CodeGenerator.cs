/*
 * Converts Visual Basic statements, one line at a time, into their C# forms. CheckStatements
 * classifies a line and rewrites it in place. Through its ref and out flags it tells the caller
 * what else to do: pop a member or type scope, add a semicolon or open brace, start a new level,
 * or skip the line. It shares state with the other methods through the fields of the _g4383 object
 * passed in, the static TypeContext._g3835 and ModuleContext.Current.
 * HandleNamespaceLevelStatements writes a class's opening brace and any generated constructor. The
 * remaining helpers each rewrite one construct: Using, Mid assignments, Char calls and
 * parenthesized conditions. Several methods insert lines into the shared lines list, and they
 * advance the ref index they were given so it stays on the line being converted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;

	sealed partial class _g4383
	{
		/// <summary>
		/// Only statements recognized by _g3569._g3642 are handled here. Ref flags keep the
		/// caller's value unless a branch sets them. In several branches the line becomes the
		/// literal "ignore" together with goToNextLine, so that the line is dropped.
		/// </summary>
		static void CheckStatements(ref string line, _g4383 obj,
			out bool statementFound, out bool goToNextLine, StringBuilder output,
			List<string> lines, int i, ref int insertionIndex, out bool popMethod,
			out bool popClass, out bool popStructure, out bool popInterface, ref bool addSemicolon,
			ref bool addOpenBrace, ref bool newLevel,
			ref BlockType lastBlockType, ref bool selectBlockClosed)
		{
			// The out flags are cleared first so they are defined on every return path, including
			// the early return for an unrecognized line.
			goToNextLine = false;
			popMethod = false;
			popClass = false;
			popStructure = false;
			popInterface = false;

			Statement statement =
				_g3569._g3642(line, obj._g4413);
			// Statement.None leaves the line and every ref flag untouched and reports
			// statementFound as false.
			if (statement == Statement.None)
			{
				statementFound = false;
				return;
			}
			else
				statementFound = true;

			switch (statement)
			{
				case Statement.Return:
				case Statement.ExitFunction:
				case Statement.ExitSub:
				case Statement.ExitProperty:
				case Statement.ExitOperator:
					{
						// If the top entry of this stack reports IsIterator, an exit from it must
						// become yield break, because C# iterators cannot use a plain return.
						// Otherwise _g4418._g3802 rewrites the line. The count check keeps Peek
						// from running on an empty stack.
						int count = obj.Copyright_LorriVik_g4416.Count;
						if (count > 0
							&& obj.Copyright_LorriVik_g4416.Peek().IsIterator)
						{//current Function/Operator being converted is an Iterator Function.
							line = StringHelperClass.GetIndentation(line)
								+ "yield break";
						}
						else
							obj._g4418._g3802(ref line, obj);
						break;
					}
				case Statement.EndIf:
					{
						// End If writes the closing brace, records IfBlock as the last block and
						// lowers the depth counter. When _g4419 is set, the conditional block
						// tracker is also told that a block ended.
						addSemicolon = false;
						line = StringHelperClass.GetIndentation(line) + "}";
						lastBlockType = BlockType.IfBlock;

						obj._g4417.Decrement();

						if (obj._g4419)
							obj._g4420.ExitBlock();
						break;
					}
				case Statement.Else:
					{
						line = StringHelperClass.GetIndentation(line) + "else";
						addOpenBrace = true;
						newLevel = true;
						addSemicolon = false;

						// Else closes one branch and opens another at the same level, so the depth
						// ends unchanged. The tracker is told that the else branch starts.
						obj._g4417.Decrement();
						obj._g4417.Increment();

						if (obj._g4419)
							obj._g4420.SwitchBranch(true);

						break;
					}
				case Statement.EndClass:
					{
						// End Class only asks the caller to pop the class, while End Module also
						// writes the closing brace here.
						popClass = true;
						addSemicolon = false;
						break;
					}
				case Statement.EndModule:
					{
						popClass = true;
						addSemicolon = false;
						line = StringHelperClass.GetIndentation(line) + "}";
						break;
					}
				case Statement.EndStructure:
					{
						popStructure = true;
						addSemicolon = false;
						break;
					}
				case Statement.EndInterface:
					{
						popInterface = true;
						addSemicolon = false;
						break;
					}
				case Statement.EndEnum:
					{
						addSemicolon = false;

						line = StringHelperClass.GetIndentation(line) + "}";

						// The end of an Enum clears _g4410 and resets _g3925 to
						// BasicDataType.None, so these values are not carried into the lines that
						// follow.
						obj._g4410 = false;
						obj._g3925 = BasicDataType.None;
						break;
					}
				case Statement.EndNamespace:
					{
						addSemicolon = false;
						line = StringHelperClass.GetIndentation(line) + "}";

						// An empty _g2369 on the type context makes the caller skip on. _g4399 is
						// cleared only once _g2359 is back to zero.
						if (TypeContext._g3835._g2369.Length == 0)
							goToNextLine = true;

						if (obj._g4399
							&& TypeContext._g3835._g2359 == 0)
						{
							obj._g4399 = false;
						}

						break;
					}
				case Statement.EndFunction:
				case Statement.EndSub:
				case Statement.EndOperator:
				case Statement.EndProperty:
				case Statement.EndCustomEvent:
					{
						// A member end resets the per-member state before the closing brace is
						// emitted. _g3799 flushes to output first when _g374 is set. Then _g4407
						// is cleared, both counters return to zero and _g2340 runs on the type
						// context.
						popMethod = true;
						addSemicolon = false;
						if (obj._g4418._g374)
						{
							obj._g4418._g3799(output);
						}

						line = StringHelperClass.GetIndentation(line) + "}";

						obj._g4407.Clear();

						_g4564._g3835._g4584();

						obj._g4389 = 0;
						obj._g4393 = 0;

						TypeContext._g3835._g2340();

						// When either flag is set, the member end is dropped entirely. The method
						// returns before the WPF, custom-event and assignment steps below, so none
						// of them run for this member.
						if (obj.Copyright_LorriVik_g4401 || obj._g4403)
						{
							line = "ignore";
							obj.Copyright_LorriVik_g4401 = false;
							obj._g4413 = false;

							goToNextLine = true;
							return;
						}
						else if (obj._g4418.Copyright_LorriVik_g3771)
						{
							obj._g4418._g3814(obj, output);

							obj._g4414 = "";
							obj._g4415 = "";
						}

						// This is a constructor of a WPF window type whose output so far lacks the
						// word InitializeComponent. The member name _g3753 must equal the type
						// name from _g2363 and _g510 must be on. In that case a call is appended
						// one tab deeper than the closing brace, ahead of that brace, which is
						// still held in line.
						if (GlobalData.Instance._g510
							&& ModuleContext.Current.ConstructorCount > 0
							&& obj._g4418._g3753.Length > 0 && obj._g4418._g3753 == TypeContext._g3835._g2363()
							&& CsAddMissingImports.IsWpfWindowBase(TypeContext._g3835._g808)
							&& TextSearch.IndexOfWord(output.ToString(), "InitializeComponent") == -1)
						{
							string indentation = StringHelperClass.NormalizeIndentation(StringHelperClass.GetIndentation(line) + "\t");

							output.Append("\r\n" + indentation + "InitializeComponent();");
						}

						if (statement == Statement.EndCustomEvent)
							obj._g4409 = false;//end of custom event

						// With _g3765 set, _g3800 receives the member end and may insert lines at
						// insertionIndex. Unless _g3763 is also set, _g4418 is replaced by a new
						// _g3728 and the line is skipped.
						if (obj._g4418._g3765)
						{
							obj._g4418._g3800(line, lines, ref insertionIndex, false);
							obj._g4413 = false;

							if (!obj._g4418._g3763)
							{
								obj._g4418 = new _g3728();
								line = "ignore";
								goToNextLine = true;

								return;
							}
						}

						// For a Function when _g372 is set, or an Operator when _g3319 is set,
						// _g3778 may add an assignment to output. A reported assignment turns
						// _g4419 off.
						if (obj._g4418._g372 && statement == Statement.EndFunction)
						{
							bool assignmentAdded;
							obj._g4418._g3778(obj, line, output, out assignmentAdded);

							if (assignmentAdded)
								obj._g4419 = false;
						}
						else if (obj._g4418._g3319 && statement == Statement.EndOperator)
						{
							bool assignmentAdded;
							obj._g4418._g3778(
								obj, line, output, out assignmentAdded);

							if (assignmentAdded)
								obj._g4419 = false;
						}

						break;
					}
				case Statement.Get:
				case Statement.Set:
					{
						//set this, since we're at a new level
						obj._g4413 = true;

						obj._g4417.Reset();

						if (obj._g4418._g3765)
							obj._g4418._g3799(lines, ref insertionIndex);
						else
							obj._g4407._g3464(lines, i, ref insertionIndex,
								StringHelperClass.GetLine(lines, i + 1), obj._g4418._g374);

						if (statement == Statement.Get)
						{
							// A bare Get becomes get. A Get preceded by an access modifier has the
							// modifier converted through Utils.ConvertAccessModifier, and then the
							// keyword is renamed.
							if (line.Trim() == VBKeywords.Get)
							{//Get standing alone
								line = StringHelperClass.GetIndentation(line) + "get";
							}
							else
							{
								string accessModifier = Utils.GetAccessModifier(line);
								if (accessModifier.Length > 0
									&& StringHelperClass.StartsWithWord(line, 0,
										accessModifier + " " + VBKeywords.Get, true, true))
								{
									line = StringHelperClass.ReplaceWord(line, accessModifier, Utils.ConvertAccessModifier(accessModifier), false, false);
									line = StringHelperClass.ReplaceWord(line, VBKeywords.Get, "get", false, true);
								}
							}

							addOpenBrace = true;
							addSemicolon = false;

							// _g3777 takes the indentation width. Any text left in _g3755 is
							// inserted on the next line, one tab in, and insertionIndex advances
							// so later insertions come after it.
							obj._g4418._g3777(StringHelperClass.GetIndentation(line).Length);
							if (obj._g4418._g3755.Length > 0)
							{
								++insertionIndex;
								lines.Insert(insertionIndex, Whitespace.Tab + obj._g4418._g3755);
							}

							int resumeIndex;
							if (!Copyright_LorriVik_g3671._g3697(lines, VBKeywords.Resume, Scope.Local, i, false, true, out resumeIndex, ""))
							{//add the code to reinitialize the variables only if the beginning of a function doesn't contain a Resume
								// A new ConditionalBlockTracker replaces any earlier one, so
								// tracking for this getter starts empty.
								obj._g4419 = true;
								obj._g4420 = new ConditionalBlockTracker();
							}
						}
						else if (statement == Statement.Set)
						{
							// A Public Set only needs Public renamed. Other modifiers go through
							// ConvertAccessModifier.
							if (StringHelperClass.StartsWithWord(line, 0, VBKeywords.Public
								+ " " + VBKeywords.Set, true, true))
							{//standing alone
								line = StringHelperClass.ReplaceWord(line, VBKeywords.Public, "public", false, true);
							}
							else
							{
								string accessModifier = Utils.GetAccessModifier(line);
								if (accessModifier.Length > 0
									&& StringHelperClass.StartsWithWord(line, 0, accessModifier + " " + VBKeywords.Set, true, true))
								{
									line = StringHelperClass.ReplaceWord(line, accessModifier, Utils.ConvertAccessModifier(accessModifier), false, false);
								}
							}

							// The parameter name is read before the header is cut at the Set
							// keyword, which drops the parameter list. For example, "Set(ByVal v
							// As Double)" keeps only "Set", which then becomes "set".
							string propertyName = GetPropertyName(line);

							int setIndex = StringHelperClass.IndexOfCode(line, VBKeywords.Set, 0, true);
							line = line.Substring(0, setIndex + VBKeywords.Set.Length);
							line = StringHelperClass.ReplaceWord(line, VBKeywords.Set, "set", false, true);

							addOpenBrace = true;
							addSemicolon = false;

							// _g4418 receives the indentation width, the access modifier of the
							// whole original line and the parameter name. A variable named value
							// is then registered at the current depth, matching the implicit
							// parameter of a C# setter.
							obj._g4418.Copyright_LorriVik_g3776(StringHelperClass.GetIndentation(line).Length, Utils.GetAccessModifier(TypeContext._g3835.EntireLineFinal), propertyName);

							ModuleContext.Current.AddVariable("value",
								obj._g4417.Depth, obj._g4418._g3760,
								obj._g4418.Copyright_LorriVik_g3761, obj._g4418._g3762,
								false, false, false, false, false);
						}


						// With _g3765 set, the accessor header itself is not written: no brace is
						// added and the line is skipped.
						if (obj._g4418._g3765)
						{
							addOpenBrace = false;

							line = "ignore";
							goToNextLine = true;
						}
						break;
					}
				case Statement.EndGet:
				case Statement.EndSet:
					{
						// End Get and End Set close the accessor and clear _g4407. End Get lets
						// _g3779 add an assignment to output, and a reported assignment turns
						// _g4419 off. End Set calls _g3780.
						addSemicolon = false;

						line = StringHelperClass.GetIndentation(line) + "}";

						obj._g4407.Clear();

						if (statement == Statement.EndGet)
						{
							bool assignmentAdded;
							obj._g4418._g3779(obj, line, output, out assignmentAdded);

							if (assignmentAdded)
								obj._g4419 = false;
						}
						else if (statement == Statement.EndSet)
						{
							obj._g4418._g3780();
						}

						if (obj._g4418._g3765)
						{
							addOpenBrace = false;

							line = "ignore";
							goToNextLine = true;
						}
						break;
					}
				case Statement.EndAddHandler:
				case Statement.EndRemoveHandler://custom events
					{
						addSemicolon = false;

						line = StringHelperClass.GetIndentation(line) + "}";
						break;
					}
				case Statement.End:
					{
						// End stops the whole program, so it becomes a process exit with code 1.
						// addSemicolon keeps the caller's value.
						line = StringHelperClass.GetIndentation(line) + "System.Environment.Exit(1)";
						break;
					}
				case Statement.EndTry:
					{
						addSemicolon = false;

						line = StringHelperClass.GetIndentation(line) + "}";

						obj._g4417.Decrement();

						// When tracking is off here, the last LoopContext in _g4400 decides.
						// Finally stored the tracking state in it, so a try whose tracking was on
						// at Finally has HasCondition and ConditionValue true, and its tracker
						// block is exited now.
						if (obj._g4419)
							obj._g4420.ExitBlock();
						else if (obj._g4400.Count > 0)
						{//when an Exit Try (or other exit) line is in the TRY block, an extra item is pushed onto
						 //the stack (to guarantee that next time something will be popped off the stack), since
						 //the variable has no opportunity to be reset.  So that the stack doesn't become full
						 //of wasted space during the run-time of the resulting converted code, we will now pop
						 //off this extra item.
							LoopContext lastBlock = obj._g4400[obj._g4400.Count - 1];
							if (lastBlock.HasCondition && lastBlock.ConditionValue)
							{
								obj._g4420.ExitBlock();
							}
						}

						lastBlockType = BlockType.TryBlock;

						break;
					}
				case Statement.EndWhile:
					{
						addSemicolon = false;

						line = StringHelperClass.GetIndentation(line) + "}";

						obj._g4417.Decrement();

						lastBlockType = BlockType.WhileBlock;

						break;
					}
				case Statement.ExitFor:
					{
						// ConvertExitStatement gets the first chance to rewrite the exit for this
						// block type. When it returns false, the line becomes a plain break. Exit
						// Do, Exit While and Exit Try follow the same pattern.
						if (!ConvertExitStatement(ref line, obj, BlockType.ForBlock, VBKeywords.ExitFor))
							line = StringHelperClass.GetIndentation(line) + "break";
						break;
					}
				case Statement.ExitDo:
					{
						if (!ConvertExitStatement(ref line, obj, BlockType.DoBlock, VBKeywords.ExitDo))
							line = StringHelperClass.GetIndentation(line) + "break";
						break;
					}
				case Statement.ExitWhile:
					{
						if (!ConvertExitStatement(ref line, obj, BlockType.WhileBlock, VBKeywords.ExitWhile))
							line = StringHelperClass.GetIndentation(line) + "break";
						break;
					}
				case Statement.ExitTry:
					{
						if (!ConvertExitStatement(ref line, obj, BlockType.TryBlock, VBKeywords.ExitTry))
							line = StringHelperClass.GetIndentation(line) + "break";
						break;
					}
				case Statement.ExitSelect:
					{
						// For a Select whose top entry returns a value, an Exit Select followed
						// directly by Case, Case Else or End Select is skipped unchanged. In any
						// other position a manual-conversion warning is recorded and the line is
						// kept.
						int count = obj._selectBlocks.Count;
						if (count > 0 && obj._selectBlocks.Peek().ReturnsValue)
						{//Select statement has a return value:
							int nextLine = OperandScanner.Copyright_LorriVik_g2541(lines, i + 1, true);
							if (nextLine > -1)
							{
								if (StringHelperClass.StartsWithWord(lines[nextLine], 0, VBKeywords.Case, true, true) || StringHelperClass.StartsWithWord(lines[nextLine], 0, VBKeywords.CaseElse, true, true) || StringHelperClass.StartsWithWord(lines[nextLine], 0, VBKeywords.EndSelect, true, true))
								{
									goToNextLine = true;
									return;
								}
							}

							ConversionNotesManager._g2198(WarningType.ExitSelectMustBeManuallyConverted);
						}
						else
						{
							if (!ConvertExitStatement(ref line, obj, BlockType.SelectBlock, VBKeywords.ExitSelect))
								line = StringHelperClass.ReplaceWord(line, VBKeywords.ExitSelect, "break", false, true);
						}

						break;
					}
				case Statement.ContinueFor:
					{
						// The Continue forms mirror the Exit forms: ConvertContinueStatement is
						// tried first, and continue is the fallback.
						if (!ConvertContinueStatement(ref line, obj, BlockType.ForBlock, VBKeywords.ContinueFor))
							line = StringHelperClass.GetIndentation(line) + "continue";
						break;
					}
				case Statement.ContinueDo:
					{
						if (!ConvertContinueStatement(ref line, obj, BlockType.DoBlock, VBKeywords.ContinueDo))
							line = StringHelperClass.GetIndentation(line) + "continue";
						break;
					}
				case Statement.ContinueWhile:
					{
						if (!ConvertContinueStatement(ref line, obj, BlockType.WhileBlock, VBKeywords.ContinueWhile))
							line = StringHelperClass.GetIndentation(line) + "continue";
						break;
					}
				case Statement.Stop:
					{
						// Stop becomes a debugger break, which pauses only when a debugger is
						// attached.
						line = StringHelperClass.GetIndentation(line) + "System.Diagnostics.Debugger.Break()";
						break;
					}
				case Statement.Resume:
					{
						// Resume and On Error forms are not converted. A warning is recorded, the
						// line is kept and no semicolon is added.
						ConversionNotesManager._g2198(WarningType.ResumeStatementNotConverted);
						addSemicolon = false;
						break;
					}
				case Statement.ResumeNext:
					{
						ConversionNotesManager._g2198(WarningType.ResumeNextStatementNotConverted);
						addSemicolon = false;
						break;
					}
				case Statement.OnErrorResumeNext:
					{
						ConversionNotesManager._g2198(WarningType.OnErrorResumeNextStatementNotConverted);
						addSemicolon = false;
						break;
					}
				case Statement.OnErrorGotoMinusOne:
					{
						ConversionNotesManager._g2198(WarningType.OnErrorGotoNegativeOneNotConverted);
						addSemicolon = false;
						break;
					}
				case Statement.EndSelect:
					{
						// A depth decrement and pop happen only when _selectBlocks has an entry.
						// The top entry is peeked before the pop, so its flags are those of the
						// Select being closed.
						addSemicolon = false;

						line = StringHelperClass.GetIndentation(line) + "}";

						lastBlockType = BlockType.SelectBlock;

						int count = obj._selectBlocks.Count;
						if (count > 0)
						{//note that there won't always be something to pop off the stack (ex. if there is no code in the block (with Exit Selects also))

							{
								obj._g4417.Decrement();

								if (obj._g4419)
									obj._g4420.ExitBlock();
							}

							if (!obj._selectBlocks.Peek().ReturnsValue)
							{
								if (!obj._selectBlocks.Peek().ConvertedToIf)
									selectBlockClosed = true;

								if (obj._selectBlocks.Peek().StartsNewLevel)
									newLevel = true;
							}

							obj._selectBlocks.Pop();
						}
						break;
					}
				case Statement.EndUsing:
					{
						addSemicolon = false;

						line = StringHelperClass.GetIndentation(line) + "}";

						obj._g4417.Decrement();

						lastBlockType = BlockType.UsingBlock;

						break;
					}
				case Statement.EndWith:
					{
						// C# has no With block, so End With only pops the With stack, if it has
						// any entry, and then skips the line.
						if (obj.Copyright_LorriVik_g4421.Count > 0)
						{
							obj.Copyright_LorriVik_g4421.Pop();
						}
						line = "ignore";
						goToNextLine = true;
						break;
					}
				case Statement.EndSyncLock:
					{
						line = StringHelperClass.GetIndentation(line) + "}";
						addSemicolon = false;

						lastBlockType = BlockType.SyncLockBlock;
						break;
					}
				case Statement.Try:
					{
						// Try raises the depth, enters a tracker block when tracking is on, and
						// adds a TryBlock LoopContext that Finally and End Try read later.
						line = StringHelperClass.GetIndentation(line) + "try";
						addOpenBrace = true;
						addSemicolon = false;

						//set this, since we're at a new level
						obj._g4413 = true;

						obj._g4417.Increment();

						if (obj._g4419)
							obj._g4420.EnterBlock(false);

						obj._g4400.Add(new LoopContext(
							BlockType.TryBlock));
						break;
					}
				case Statement.Finally:
					{
						line = StringHelperClass.GetIndentation(line) + "finally";
						newLevel = true;
						addOpenBrace = true;
						addSemicolon = false;

						// The tracking state is saved in the try's LoopContext before tracking is
						// turned off for the finally body. End Try reads that state back.
						if (obj._g4400.Count > 0)
							obj._g4400[obj._g4400.Count - 1].SetCondition(obj._g4419);
						obj._g4419 = false;

						obj._g4417.Decrement();
						obj._g4417.Increment();

						break;
					}
			}//end switch
		}//end method CheckStatements()


		///<summary>Writes the opening of a class body, with its base list and, where needed,
		///a generated constructor.</summary>
		static void HandleNamespaceLevelStatements(StringBuilder output, List<string> lines, ref int index, _g4383 obj, out bool lineReplaced)
		{
			obj._g4408 = false;
			obj._g4412 = false;
			TypeContext._g3835._g4190 = false;

			lineReplaced = false;
			string indentation = StringHelperClass.GetIndentation(obj._g4423);

			// The pending header text, then the trailing comment from _g4414 with a comment
			// marker, then the brace and _g4415 are written in that order. Each field is emptied
			// after use so it is written only once.
			if (obj.Copyright_LorriVik_g4396.Length > 0)
			{
				output.Append(obj.Copyright_LorriVik_g4396);
				obj.Copyright_LorriVik_g4396 = "";
			}

			if (obj._g4414.Length > 0)
			{
				obj._g4414 = " " + CommentMarkers.Copyright_LorriVik_g301
					+ obj._g4414;
				output.Append(obj._g4414);
				obj._g4414 = "";
			}
			output.Append("\r\n" + indentation + "{");
			output.Append(obj._g4415);
			obj._g4415 = "";

			// This holds only for a structure connected to its module that is not itself a module
			// and is not excluded by _g4429. Such a structure gets an instanceDataInitialized
			// field here, and at the end CloseStructure runs on lines.
			bool connectToModule = ModuleContext.Current.ConnectStructureToModule
				&& !ModuleContext.Current.IsModule && !_g4429();
			if (connectToModule)
			{
				output.Append("\r\n" + indentation + Whitespace.Tab
					+ "private bool instanceDataInitialized = false;");
				output.Append("\r\n");
			}

			if (!_g4429())
			{
				// A parameterless constructor calling InitializeComponent is generated only when
				// none of the class-level lines already calls InitializeComponent() and the type
				// has no default property. A connected structure gets the text from _g4428 in that
				// constructor too.
				if (!ModuleContext.Current.HasDefaultProperty
					&& ModuleContext.Current.NeedsInitializeComponent
					&& (!Copyright_LorriVik_g3671._g3697(lines,
					"InitializeComponent()", Scope.ClassLevel, index, false, true, out int position, "")))
				{
					string constructor = indentation + Whitespace.Tab
						+ "public " + TypeContext._g3835._g2363() + "()\r\n" + indentation
						+ Whitespace.Tab + "{";
					if (ModuleContext.Current.ConnectStructureToModule)
					{
						_g4428(ref constructor, indentation);
						constructor += "\r\n";
					}
					constructor = constructor + "\r\n" + indentation + Whitespace.Tab
						+ Whitespace.Tab + "InitializeComponent();\r\n" + indentation + Whitespace.Tab
						+ "} //PrineFenFlag_" + EventWireups.InstanceConstructorFlag + TypeContext._g3835._g2372 + "\r\n";
					output.Append("\r\n" + constructor);

					_g4270 pending = _g4564._g3835.Copyright_LorriVik_g2421;
					if (pending != null)
						pending.AddNew();
				}
				else if (ModuleContext.Current.ConnectStructureToModule && ModuleContext.Current.ConstructorCount == 0)
				{
					string constructor = indentation + Whitespace.Tab + "public " + TypeContext._g3835._g2363() + "()\r\n" + indentation + Whitespace.Tab + "{";
					_g4428(ref constructor, indentation);
					constructor = constructor + "\r\n" + indentation + Whitespace.Tab + "} //PrineFenFlag_" + EventWireups.InstanceConstructorFlag + TypeContext._g3835._g2372 + "\r\n";
					output.Append("\r\n" + constructor);

					// Each generated constructor is reported through AddNew on the pending object,
					// when there is one.
					_g4270 pending = _g4564._g3835.Copyright_LorriVik_g2421;
					if (pending != null)
						pending.AddNew();
				}
			}

			if (connectToModule)
			{
				ModuleContext.Current.CloseStructure(lines, index);

				// CloseStructure has changed lines, so index steps back one and lineReplaced is
				// set.
				index = index - 1;
				lineReplaced = true;
			}
		}//end method HandleNamespaceLevelStatements()


		/// <summary>Gets the name of the value parameter from an accessor's modified header ("Set(ByVal v As Double)": v).</summary>
		static string GetPropertyName(string header)
		{
			int index = header.IndexOf('(');
			if (index > -1)
			{
				int end = StringHelperClass.IndexOfWord(header, VBKeywords.As, index, true);
				// Without an As, the text is cut at the last ')' or at '(' if that comes later. A
				// header with no '(' gives an empty name.
				return CodeWords._g2083(CharacterHandling.GetTextBefore(header, end > -1 ? end : Math.Max(header.LastIndexOf(')'), index)), -1);
			}

			return "";
		}

		/// <summary>Converts calls on the character type that are given arguments to
		/// string constructions.</summary>
		static void CheckEmptyConstructorCall(ref string line)
		{
			//if it doesn't contain parentheses then it can't contain the char keyword call with parentheses
			//if it doesn't contain a dot then it can't be an empty constructor of a namespace-qualified character type
			if (line.IndexOf('(') == -1 || line.IndexOf('.') == -1)
				return;

			// Each name in _g4463 is searched as a whole word. An occurrence followed by '(' whose
			// bracket contents parse as a call of Char type with non-empty arguments has the name
			// replaced by new string. The search resumes one character past the match, so it also
			// scans the replaced text. Cancellation stops the work partway.
			foreach (string typeName in _g4463)
			{
				int i = -1;
				while ((i = StringHelperClass.IndexOfWord(line, typeName, i + 1, true)) > -1)
				{
					if (App.Cancelled)
						return;

					if (StringHelperClass.NextNonWhitespaceChar(line, i + typeName.Length) == '(')
					{
						int open = line.IndexOf('(', i);
						int close = CharacterHandling.FindClosingBracket(line, open);
						if (close > -1
							&& _g2770._g143(CharacterHandling.GetContents(line, open,
							close), out string callType, out string qualifier, out string arguments, false, false)
							&& _g2770._g2833(callType) == BasicDataType.Char
							&& arguments.Length > 0)
						{
							line = TextSearch.ReplaceAt(line, i, typeName.Length, "new string");
						}
					}//end if next non - whitespace char is an open parenthesis
				}//end while more occurrences found
			}//end foreach value in the statements array
		}//end method CheckEmptyConstructorCall()

		/// <summary>Gets the consecutive bracketed groups that begin at the first open square
		/// bracket in the given text.</summary>
		static IReadOnlyList<string> GetArrayLiterals(string text)
		{
			List<string> literals = new List<string>();

			int i = -1;
			int close;
			// The loop starts at the first '[' and stops at the first group not followed by
			// another '['. For example, "x[1][2] y" gives [1] and [2]. Null means the work was
			// cancelled or a bracket was unclosed, and text with no '[' gives an empty list.
			for (; (i = text.IndexOf('[', i + 1)) > -1; i = close)
			{
				if (App.Cancelled)
					return null;

				close = CharacterHandling.FindClosingBracket(text, i);

				if (close == -1)
					return null;

				literals.Add(text.Substring(i, 1 + close - i));

				if (close + 1 == text.Length || StringHelperClass.NextNonWhitespaceChar(text, close + 1) != '[')
					break;
			}

			return literals;
		}//end method GetArrayLiterals()

		///<summary>This converts a Using statement with multiple resources to its equivalent in C#;
		///declarations of differing types are moved into nested Using statements.</summary>
		static void ConvertUsingStatement(ref string line, _g4383 obj, List<string> lines, ref int index, bool convertingProperty)
		{
			// Everything after Using is split on top-level commas, and the resources are removed
			// from the line, leaving the keyword to be replaced at the end.
			int index1 = StringHelperClass.IndexOfWord(line, VBKeywords.Using, 0, true);//using
			string resources = line.Substring(index1 + VBKeywords.Using.Length).Trim();//get everything but using
			line = StringHelperClass.ReplaceWord(line, resources, "", false, true);
			string[] parts = StringHelperClass.SplitOutsideBrackets(resources, ',', false);

			string resourceList = "";
			string firstType = "";
			bool endSearched = false;
			int nestingCount = 0;

			string indentation = StringHelperClass.GetIndentation(line);
			if (obj._g4404)
				indentation = StringHelperClass.ReplaceWord(indentation, Whitespace.Tab, "", false, true);

			int endIndex = -1;
			for (int i = 0; i < parts.Length; i++)
			{
				string part;
				bool hasAs = false;
				bool declaredHere = false;
				// A part is a declaration when it has As, or when it assigns to a name
				// ModuleContext cannot find. A declaration is given Dim and converted as a local
				// declaration so its C# type can be read back.
				if (StringHelperClass.IndexOfWord(parts[i], VBKeywords.As, 0, true) > -1)
					hasAs = true;
				else
				{
					int equalsIndex = StringHelperClass.IndexOfCode(parts[i], '=', 0);
					if (equalsIndex > -1)
					{
						string variable = OperandScanner._g2549(parts[i], equalsIndex, OperatorBound.None);
						if (variable.Length > 0 && ModuleContext.Current.FindVariable(variable).Length == 0)
						{//the variable was declared in the Using statement
							declaredHere = true;
						}
					}
				}

				if (hasAs || declaredHere)
				{
					parts[i] = VBKeywords.Dim + " " + parts[i].Trim();
					part = parts[i].Trim();

					VariableDeclarationConverter.ConvertLocalDeclaration(ref part, obj, out _, out _, lines, index, false, convertingProperty);

					string type = DataTypeHelperClass.GetDeclaredType(part, 0);
					// The first declared type starts the list, and later parts of the same type
					// drop the type to join that declaration. With types X, X and Y, the second
					// part joins the first and the third moves into a nested Using.
					if (firstType.Length == 0)
					{
						firstType = type;
					}
					else if (type == firstType && !declaredHere)
					{
						part = part.Substring(type.Length).TrimStart();
					}
					else
					{
						// FindBlockEnd runs only for the first part that needs nesting. Each
						// nesting inserts an End Using at endIndex and a Using below the current
						// line, so endIndex moves by 2. The lines between them are indented one
						// tab.
						if (!endSearched)
						{
							endSearched = true;
							endIndex = BlockAnalyzer.FindBlockEnd(lines, index);
						}
						if (endIndex > -1)
						{
							++nestingCount;
							lines.Insert(endIndex, indentation + VBKeywords.EndUsing);
							// index advances onto the inserted Using line, so the caller continues
							// from there.
							index = index + 1;
							string nestedIndentation = indentation + StringHelperClass.Tabs(nestingCount);
							lines.Insert(index, nestedIndentation + VBKeywords.Using + " " + part);
							endIndex = endIndex + 2;

							for (int j = index + 1; j < endIndex; j++)
								lines[j] = Whitespace.Tab + lines[j];
							continue;
						}
					}
				}//end if declaration
				else
					part = parts[i].Trim();

				if (i == 0)
					resourceList = part;
				else
					resourceList = resourceList + ", " + part;
			}//end for i

			// If no block end was found, the part falls through and stays in the single using
			// list.
			line = StringHelperClass.ReplaceText(line, VBKeywords.Using + " ", "using (" + resourceList + ")", false, true);
		}//end method ConvertUsingStatement()

		/// <summary>This converts a Mid assignment statement to a call of the conversion helper's
		/// MidStatement method.</summary>
		static void ConvertMidStatement(ref string line)
		{
			// A Mid target such as Mid(s, 3, 2) = "ab" becomes a call to the MidStatement method
			// of the conversion helper with the arguments (ref s, 3, "ab", 2). The value comes
			// before the optional length.
			if (line.IndexOf('(') == -1)
				return;

			if (!StringHelperClass.StartsWithWord(line, 0, "Mid", true, false))//Mid
				return;

			int index1 = StringHelperClass.IndexOfCode(line, "Mid(", 0, false);
			int index2 = line.IndexOf('(', index1 + "Mid".Length);
			int close = CharacterHandling.FindClosingBracket(line, index2);

			if (close == -1)
				return;

			int index3 = line.IndexOf('=', close + 1);
			// The line must have an '=' after the closing bracket, and the bracket must hold 2 or
			// 3 arguments. Otherwise the line is left unchanged.
			if (index3 > close + 1)
			{
				string argumentText = CharacterHandling.GetContents(line, index2, close);
				if (argumentText.Length == 0)
					return;
				string[] arguments = StringHelperClass.SplitOutsideBrackets(argumentText, ',', false);
				if (arguments.Length == 2 || arguments.Length == 3)
				{
					string value = line.Substring(index3 + 1).Trim();

					string target = arguments[0].Trim();
					string start = arguments[1].Trim();
					string callArguments =
						"ref " + target + ", " + start + ", " + value;
					if (arguments.Length == 3)
					{
						string length = arguments[2].Trim();
						callArguments = callArguments + ", " + length;
					}

					line = StringHelperClass.GetIndentation(line) + HelperClasses.ConversionHelperClassName
						+ ".MidStatement(" + callArguments + ");";
					// The conversion helper class is marked as used so that it is emitted with the
					// output.
					HelperClassManager.MarkUsed(HelperClass.ConversionHelper);
				}
			}
		}

		/// <summary>
		/// Only the first parenthesized group is adjusted toward Boolean by TypeConversionAdjuster.
		/// Its contents are replaced between the brackets, and only when AdjustValue reports a
		/// change.
		/// </summary>
		static void ConvertParenthesizedCondition(ref string line)
		{
			int index = line.IndexOf('(');
			int close = CharacterHandling.FindClosingBracket(line, index);

			if (close > -1)
			{
				string condition = CharacterHandling.GetContents(line, index, close);
				TypeConversionAdjuster converter = new TypeConversionAdjuster(_g2770._g2837(BasicDataType.Boolean), "", "");
				if (converter.AdjustValue(ref condition, false))
					line = TextSearch.ReplaceAt(line, index + 1, close - index - 1, condition);
			}
		}
	}
