/*
A conversion started on a background task (VBProjectConverter.Start) that the console waits for.
*/
internal interface IConversionTask
{
	void Wait();
}
