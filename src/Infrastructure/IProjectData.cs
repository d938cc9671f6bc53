namespace LANNOLOR.Amelia.ProjectNodeData.Interface
{
    /// <summary>
    /// Project data held by a back node
    /// </summary>
    public interface IProjectData
    {
    }
}
