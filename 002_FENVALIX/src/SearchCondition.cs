/// <summary>
/// 查询/修改条件：在空白的表对象上填入条件字段后返回
/// </summary>
public delegate T SearchCondition<T>(T obj) where T : SqliteTable;
