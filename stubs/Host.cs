// Stand-in for the CAD host program's project: answers only whether its project (and element) is there.
internal struct Project
{
}

internal struct Element
{
}

internal static partial class Module1
{
	internal static unsafe Project* current_project;

	internal static unsafe bool ProjectContains(Project* project, Text* model)
	{
		return project != null;
	}

	internal static unsafe bool IsProjectLoaded(Project* project, int flags)
	{
		return project != null;
	}

	internal static unsafe bool ProjectContainsElement(Project* project, Element* element)
	{
		return project != null && element != null;
	}
}
