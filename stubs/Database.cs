// Stand-in for the CAD host's .NET API (Teigha.DatabaseServices): the working database with a
// model space that keeps what is appended to it. Transactions change nothing of their own.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
    public enum OpenMode
    {
        ForRead,
        ForWrite
    }

    public struct ObjectId
    {
        internal ObjectId(DBObject dbObject)
        {
            Object = dbObject;
        }

        internal DBObject Object { get; }
    }

    public static class HostApplicationServices
    {
        public static Database WorkingDatabase { get; } = new Database();
    }

    public class Database
    {
        private readonly BlockTable _blockTable = new BlockTable();

        public ObjectId BlockTableId => new ObjectId(_blockTable);
        public TransactionManager TransactionManager { get; } = new TransactionManager();
    }

    public class TransactionManager
    {
        public Transaction StartTransaction() => new Transaction();
    }

    public class Transaction : IDisposable
    {
        public DBObject GetObject(ObjectId id, OpenMode mode) => id.Object;

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
        }

        public void Commit()
        {
        }

        public void Dispose()
        {
        }
    }

    public class BlockTable : DBObject
    {
        private readonly BlockTableRecord _modelSpace = new BlockTableRecord();

        public ObjectId this[string key] => key == BlockTableRecord.ModelSpace
            ? new ObjectId(_modelSpace) : throw new Teigha.Runtime.Exception("eKeyNotFound");
    }

    public class BlockTableRecord : DBObject, IEnumerable<ObjectId>
    {
        public static readonly string ModelSpace = "*Model_Space";
        private readonly List<ObjectId> _entities = new List<ObjectId>();

        public ObjectId AppendEntity(Entity entity)
        {
            ObjectId id = new ObjectId(entity);
            _entities.Add(id);
            return id;
        }

        public IEnumerator<ObjectId> GetEnumerator() => _entities.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
