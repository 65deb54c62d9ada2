/*
 * Runs stored procedures for the payroll library, using the connection string from the payroll
 * instance cast to PayrollInstanceInternal. Each helper opens its own SqlConnection in a using
 * block, so the connection is disposed when the method returns and no state is shared between
 * calls. The read helpers fill a DataSet through a SqlDataAdapter and return either its first
 * table or that table's first row. The write helpers either run a command the caller has built,
 * adding an action parameter, or push a DataTable's changes through caller-supplied insert and
 * update commands.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Prirorio.Sdk.Data
{
	/// <summary>
	/// This class contains all of the generic SQL access methods used in the product.
	/// </summary>
	internal abstract class SqlAccess
	{
		internal static DataTable ExecuteFillTable(IPrirorioPayrollInstance payrollInstance, string sprocName, int entityID)
		{
            using (SqlConnection connection = new SqlConnection(((PayrollInstanceInternal)payrollInstance).ConnectionString))
            {
                SqlCommand command = new SqlCommand(sprocName, connection);
                command.CommandType = CommandType.StoredProcedure;

                // Add the SQL parameter
                DataSet dataSet = new DataSet();
                // The adapter keeps a reference to the command, so any parameter added below is
                // still sent when Fill runs.
                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);

                // Int32.MinValue means "no entity": the procedure is then called with no
                // parameters, for example to list every row.
                if (entityID != System.Int32.MinValue)
                {
                    SqlParameter entityParameter = new SqlParameter(Office.SmallBusinessAccounting.Constants.EntityParameterName, SqlDbType.Int, 4);
                    entityParameter.Value = entityID;
                    command.Parameters.Add(entityParameter);
                }

                // Execute the stored procedure in the data adapter
                dataAdapter.Fill(dataSet);

                // The stored procedure must return at least one result set, or indexing Tables[0]
                // throws. The DataTable is disconnected, so it stays usable after the connection
                // is disposed.
                return dataSet.Tables[0];
            }
		}

		internal static DataRow ExecuteFillRowFromSproc(IPrirorioPayrollInstance payrollInstance, string sprocName, int entityID)
		{
            using (SqlConnection connection = new SqlConnection(((PayrollInstanceInternal)payrollInstance).ConnectionString))
            {
                SqlCommand command = new SqlCommand(sprocName, connection);
                command.CommandType = CommandType.StoredProcedure;


                // Add the id parameter
                SqlParameter entityParameter = new SqlParameter(Office.SmallBusinessAccounting.Constants.EntityParameterName, SqlDbType.Int, 4);
                entityParameter.Value = entityID;
                command.Parameters.Add(entityParameter);

                // Initialize a new data adapter/data set
                DataSet dataSet = new DataSet();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                dataAdapter.Fill(dataSet);

                // When nothing is returned the method gives null, and when several rows come back
                // only the first is used.
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    return dataSet.Tables[0].Rows[0];
                }

                return null;
            }
		}

		internal static DataRow ExecuteFillRowFromSproc(IPrirorioPayrollInstance payrollInstance, string sprocName, Guid entityGuid)
		{
            using (SqlConnection connection = new SqlConnection(((PayrollInstanceInternal)payrollInstance).ConnectionString))
            {
			    SqlCommand command = new SqlCommand(sprocName, connection);
			    command.CommandType = CommandType.StoredProcedure;

			    // Add the id parameter
			    SqlParameter entityParameter = new SqlParameter(Office.SmallBusinessAccounting.Constants.GuidParameterName, SqlDbType.UniqueIdentifier, 4);
			    entityParameter.Value = entityGuid;
			    command.Parameters.Add(entityParameter);

			    // Initialize a new data adapter/data set
			    DataSet dataSet = new DataSet();
			    SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
			    dataAdapter.Fill(dataSet);

			    // Same rule as the integer overload: null when there is no row, otherwise only the
			    // first row.
			    if (dataSet.Tables[0].Rows.Count > 0)
			    {
				    return dataSet.Tables[0].Rows[0];
			    }

			    return null;
            }
		}

		internal static DataRow ExecuteFillRowFromSproc(IPrirorioPayrollInstance payrollInstance, string sprocName, string entityCode)
		{
            using (SqlConnection connection = new SqlConnection(((PayrollInstanceInternal)payrollInstance).ConnectionString))
            {
                SqlCommand command = new SqlCommand(sprocName, connection);
                command.CommandType = CommandType.StoredProcedure;


                // Add the code parameter
                SqlParameter entityParameter = new SqlParameter(Office.SmallBusinessAccounting.Constants.CodeParameterName, SqlDbType.NVarChar, 10);
                entityParameter.Value = entityCode;
                command.Parameters.Add(entityParameter);

                // Initialize a new data adapter/data set
                DataSet dataSet = new DataSet();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                dataAdapter.Fill(dataSet);

                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    return dataSet.Tables[0].Rows[0];
                }

                return null;
            }
		}

		/// <summary>
		/// The caller supplies a command that already holds the entity parameters. This method sets
		/// its connection, text and type and appends the action parameter, so the same command
		/// object should not be passed in twice.
		/// </summary>
		internal static void ExecuteEntitySproc(IPrirorioPayrollInstance instance, string sprocName, SqlCommand command, SqlAction action)
		{
            using (SqlConnection connection = new SqlConnection(((PayrollInstanceInternal)instance).ConnectionString))
            {
                // The connection has just been created and is therefore closed, so it is always
                // opened here. ExecuteNonQuery needs an open connection, unlike Fill.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                // Set up the command
                command.Connection = connection;
                command.CommandText = sprocName;
                command.CommandType = CommandType.StoredProcedure;

                SqlParameter actionParameter = new SqlParameter(Office.SmallBusinessAccounting.Constants.ProcessParameterName, SqlDbType.Int, 4);
                // The SqlAction value is sent as a 4-byte integer parameter.
                actionParameter.Value = action;
                command.Parameters.Add(actionParameter);

                // Execute the sproc
                command.ExecuteNonQuery();
            }
		}

		/// <summary>
		/// Only rows whose RowState is Added or Modified are sent, through the insert and update
		/// commands. No delete command is set, so Update throws if the table holds deleted rows.
		/// </summary>
		internal static void ExecuteUpdateTable(IPrirorioPayrollInstance instance, SqlCommand insertCommand, SqlCommand updateCommand
			, DataTable dataTable)
		{
			using (SqlConnection connection = new SqlConnection(((PayrollInstanceInternal)instance).ConnectionString))
			{
				SqlDataAdapter adapter = new SqlDataAdapter();
				insertCommand.Connection = connection;
				updateCommand.Connection = connection;

				adapter.InsertCommand = insertCommand;
				adapter.UpdateCommand = updateCommand;

				// Update opens and closes the connection itself and accepts the changes on each
				// row it writes successfully.
				adapter.Update(dataTable);
			}
		}
	}
}
