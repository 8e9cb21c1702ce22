namespace ZenlaTro.Core.Abstract
{
    /// <summary>
    /// The base class of any checklist item that is active in some capacity
    /// </summary>
    public interface IItemSecection<TKey>
    {
        /// <summary>
        /// The unique Id underlying the Entity
        /// </summary>
        TKey Id { get; }
        /// <summary>
        /// The displayed name of the entity, typcially the <see cref="CheckItemName"/>
        /// </summary>
        string CheckItemName { get; }
    }
}
