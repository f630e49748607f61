namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// Results of the database configuration: the data server could not be reached, which the
  /// configuration reports as its database error.
  /// </summary>
  public enum CmResult
  {
    E_DatasvrUnavailable = CmConfigureDatabases.DatabaseError
  }
}
