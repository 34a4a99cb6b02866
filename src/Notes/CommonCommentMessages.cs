using System.Collections.Generic;

/* The note texts shared by every conversion direction of the product. */
internal static class CommonCommentMessages
{
	public static void AddMessages(Dictionary<CommentKind, CommentInfo> messages)
	{
		messages.Add(CommentKind.FollowingLineCouldNotBeConverted, new CommentInfo("The following line could not be converted:", CommentCategory.Task, false));
	}
}
