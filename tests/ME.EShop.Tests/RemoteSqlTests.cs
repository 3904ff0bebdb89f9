/*
 * Tests the remote SQL path: a client-side transaction is serialized and sent to a local HTTP
 * server, which rebuilds it from the body and answers with a serialized response. The tests check
 * that answers land on the client's own request objects, that a server error is rethrown on the
 * client, that repeated WHERE columns get distinct parameter names, that a malformed table name is
 * refused, and that the delete strategy emits its requests in order.
 */
using System;
using System.Linq;
using FentaNex.Collections.Generic;
using FentaNex.Data.RemoteSql;
using FentaNex.Data.RemoteSql.Strategy;
using FentaNex.Data.Sql;
using FentaNex.Sys;
using Xunit;

namespace ME.EShop.Tests
{
    public class RemoteSqlTests
    {
        [Fact]
        public void RunRemote_SelectAndDelete_ResponsesReachTheRequests()
        {
            // The select is added first and the delete second, so the server side finds them at
            // Requests[0] and Requests[1].
            var transaction = TransactionRequest.CreateForClientSide("admin", "heslo", null);
            RequestSelect select = transaction.SelectWhere("Produkt", "Kod", "A-1");
            RequestDelete delete = transaction.DeleteByID("Produkt", 7);

            // The shop's side: reads the transaction and answers without a database.
            using (var server = new LocalHttpServer((rq, body, rs) =>
            {
                // The server sees only the raw request body, so it must rebuild the whole
                // transaction from those bytes.
                var received = TransactionRequest.CreateForServerSide(body);
                Assert.Equal("admin", received.UserName);
                var receivedSelect = (RequestSelect)received.Requests[0];
                var receivedWhere = (ConditionColnameEQValue)receivedSelect.WhereCondition;
                Assert.Equal(("Produkt", "Kod", "A-1"), (receivedSelect.TableName, receivedWhere.ColumnName, receivedWhere.Value));

                var answer = new TransactionResponse(received);
                var rows = new ResponseSelect(receivedSelect);
                rows.DataRecords.Add(new DataRecord { ["ID"] = 3, ["Nazev"] = "Stůl" });
                answer.Responses.Add(rows);
                // Responses are added in the same order as the requests: the select's rows first,
                // then the delete's row count.
                answer.Responses.Add(new ResponseDelete((RequestDelete)received.Requests[1]) { RowCount = 1 });
                return answer.SaveToBytes();
            }))
                new RemoteConnectorClient(server.Url).RunRemote(transaction);

            // The assertions read the select and delete objects created before the call, so
            // RunRemote must attach each response to the client's original request.
            Assert.Equal("Stůl", select.Response.DataRecords.Single()["Nazev"]);
            Assert.Equal(3, select.Response.DataRecords.Single()["ID"]);
            Assert.Equal(1, delete.Response.RowCount);
            Assert.Throws<NotImplementedException>(() => RemoteConnectorClient.NotImplemented.RunRemote(transaction));
        }

        [Fact]
        public void TransactionResponse_ServerError_ThrowsOnClient()
        {
            var transaction = TransactionRequest.CreateForClientSide("admin", "heslo", null);
            transaction.DeleteAll("Produkt");
            // The response is built from a transaction rebuilt from bytes, then flagged as a
            // server failure carrying a message.
            var answer = new TransactionResponse(TransactionRequest.CreateForServerSide(transaction.SaveToBytes())) { ExceptionThrown = true, ExceptionMessage = "Chyba SQL" };

            // Reading that response back with the original transaction throws an ExceptionMessage
            // instead of returning, and the server's text becomes the exception's Message.
            var ex = Assert.Throws<ExceptionMessage>(() => new TransactionResponse(answer.SaveToBytes(), transaction));
            Assert.Equal("Chyba SQL", ex.Message);
        }

        [Fact]
        public void Where_SameColumnTwice_GetsUniqueParamNames_AndBadTableIsRefused()
        {
            var dictParams = new SafeDictionary<string, object>();
            // Both conditions share one parameter dictionary, so the second "ID" cannot reuse @ID:
            // it becomes @ID_2 and stores the value 2.
            new ConditionColnameEQValue("ID", 1).GetWhereSQLAndAddParams(out string strWhere1, dictParams);
            new ConditionColnameEQValue("ID", 2).GetWhereSQLAndAddParams(out string strWhere2, dictParams);

            Assert.Equal(("ID = @ID", "ID = @ID_2"), (strWhere1, strWhere2));
            Assert.Equal(2, dictParams["ID_2"]);
            // A table name containing "; DROP TABLE" fails when the select is added.
            Assert.ThrowsAny<Exception>(() => TransactionRequest.CreateForClientSide("a", "b", null).SelectAll("Produkt; DROP TABLE Produkt"));
        }

        [Fact]
        public void StrategyForDelete_NullifiesFirst_ThenDeletesByPriority()
        {
            var strategy = new StrategyForDelete();
            strategy.AddDeleteObjectID("Kategorie", 1, 0);
            strategy.AddDeleteObjectWhereID("Produkt", "KategorieID", 1, 5);
            strategy.AddNullifyByID("Odkaz", "KategorieID", 4);
            strategy.AddNullifyByID("Odkaz", "KategorieID", 0); // ID 0 is skipped
            strategy.AddDeleteObjectWhereID("Url", "KategorieID", 0, 9); // so is this

            var transaction = TransactionRequest.CreateForClientSide("a", "b", null);
            // Expected order: the nullify update on Odkaz comes first, then deletes by descending
            // priority, Produkt (5) before Kategorie (0).
            strategy.FillRequest(transaction);

            Assert.Equal(new[] { "Update Odkaz", "Delete Produkt", "Delete Kategorie" },
                transaction.Requests.Select(a => a.RequestType + " " + ((RequestWithTable)a).TableName).ToArray());
        }
    }
}
