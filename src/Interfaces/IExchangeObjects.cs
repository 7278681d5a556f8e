/*
 * A typed group of objects: ObjectTypeId and Name describe the group itself, while Add, Count and
 * the indexer manage its IExchangeObject items.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("53234309-4ED5-4AA4-B524-0341A81F642B")]
    public interface IExchangeObjects
    {
        IExchangeObject Add();
        string ObjectTypeId { get; set; }
        string Name { get; set; }
        Int32 Count { get; }
        IExchangeObject this[Int32 Index] { get; }
    }
}
