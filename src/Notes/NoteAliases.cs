/* The other names of the notes enum (CommentKind) and of the note category (ConversionNoteKind). */
global using _g394 = CommentKind;
global using ConversionProblem = CommentKind;
global using ErrorMessages = CommentKind;
global using ErrorNumberList = CommentKind;
global using NoteKind = CommentKind;
global using NoteType = CommentKind;
global using WarningKind = CommentKind;
global using WarningMessage = CommentKind;
global using WarningType = CommentKind;
global using _g2174 = ConversionNoteKind;
global using CommentCategory = ConversionNoteKind;
