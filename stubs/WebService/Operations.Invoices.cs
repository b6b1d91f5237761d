// A stand-in for the restaurant's web service: staff invoices, order history, tables and the print queue.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataLayers;

namespace WebService
{
    public partial class Operations
    {
        Invoice FindInvoice(int id)
        {
            return store.Invoices.Find(i => i.Fac.ID == id);
        }

        /// <summary>
        /// The staff view of the invoices, numbered in order.
        /// </summary>
        List<ManFactorReq> Rows(IEnumerable<Invoice> invoices)
        {
            var rows = invoices.OrderBy(i => i.Fac.ID).Select(i => i.Fac).ToList();
            for (int row = 0; row < rows.Count; row++)
                rows[row].RowNum = row + 1;
            return rows;
        }

        /// <summary>
        /// True when the filter under this key is -1 or empty, or equals the value.
        /// </summary>
        bool Filter(string key, int value)
        {
            return Field(key) == "" || Field(key) == "-1" || Number(key) == value;
        }

        bool AllFactorFilter(Invoice invoice)
        {
            var date = Store.FromPersian(Field("CurrentDate"));
            var fac = invoice.Fac;
            return (date == null || fac.DateSet.Date == date) && Filter("FacStatus", fac.St) && Filter("FacPayStatus", invoice.IsPayed ? 1 : 0)
                && Filter("RGID", fac.RGID) && Filter("ReqType", fac.ReqType) && Filter("DMID", fac.DMID)
                && (Field("Shift") != "1" || fac.DateSet.Hour < 16) && (Field("Shift") != "2" || fac.DateSet.Hour >= 16);
        }

        object WinChangeStatus()
        {
            var invoice = FindInvoice(Number("FacID"));
            if (invoice == null)
                return Msg("Unknown invoice");
            if (!int.TryParse(Field("Status"), out int status))
                return Msg("Status is required");
            var refused = SetDelivery(invoice.Fac, Number("DeliveryId"));
            if (refused != null)
                return refused;
            invoice.Fac.St = status;
            invoice.Fac.ConfirmUserId = Field("UserId");
            if (Field("FacDes") != "")
                invoice.Fac.WebDes = Field("FacDes");
            if (Field("TableNum") != "")
                invoice.Fac.TableNum = Field("TableNum");
            return OK;
        }

        object WinFacPay()
        {
            var invoice = FindInvoice(Number("FRID"));
            if (invoice == null)
                return Msg("Unknown invoice");
            if (!decimal.TryParse(Field("Amount"), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal amount) || amount <= 0)
                return Msg("Amount is required");
            invoice.Pays.Add(new FactorPay
            {
                OrderId = NextId(), FRID = invoice.Fac.ID, Amount = amount, DateSet = DateTime.Now, RefId = Field("RefId"), ResCode = Field("Status"),
                PayGateTranID = Field("Authority"), BankTitle = Field("BankTitle"), MsgText = Field("FacDes")
            });
            invoice.Fac.BankTitle = Field("BankTitle");
            return OK;
        }

        /// <summary>
        /// Texts the invoice, or a link to pay what is due, to the customer's phone.
        /// </summary>
        object WinSendFac(bool link)
        {
            var invoice = FindInvoice(Number("FacID"));
            if (invoice == null)
                return Msg("Unknown invoice");
            var fac = invoice.Fac;
            string text = link
                ? "Pay invoice " + fac.ID + " online: pay?FacID=" + fac.ID + "&Amount=" + (fac.PayPrice - (double)invoice.Pays.Sum(p => p.Amount))
                : "Invoice " + fac.ID + ": " + string.Join(", ", invoice.Items.Select(i => i.Title + " x" + i.RCount)) + ". To pay: " + fac.PayPrice;
            store.SendText(fac.Tell, text);
            return OK;
        }

        object GetMaxUpdateStep()
        {
            var invoice = FindInvoice(Number("FacNum"));
            if (invoice == null)
                return Msg("Unknown invoice");
            int? step = invoice.Updates.Count == 0 ? null : invoice.Updates.Max(u => u.UpdateStep);
            return new List<FoodUpdateStep> { new FoodUpdateStep { MaxUpdateStep = step } };
        }

        /// <summary>
        /// The customer's invoices, or the one with that ID when it is given.
        /// </summary>
        object FactorReqs(Customer customer, string facId)
        {
            if (customer == null)
                return NoCustomer;
            return store.Invoices.Where(i => i.Fac.UserId == customer.Info.UserId && (facId == "" || i.Fac.ID.ToString() == facId)).Select(i => new FactorReq
            {
                ID = i.Fac.ID, UserId = i.Fac.UserId, PayType = i.Fac.PayType, TotalPrice = (decimal)i.Fac.TotalPrice, OfferPrice = (decimal)i.Fac.OfferPrice,
                SendPrice = (decimal)i.Fac.SendPrice, PayPrice = (decimal)i.Fac.PayPrice, AppDes = i.Fac.AppDes, WebDes = i.Fac.WebDes, St = i.Fac.St,
                Address = i.Fac.Address, PATitle = i.Fac.PATitle, DateSetStr = Store.ToPersian(i.Fac.DateSet), PayStatus = i.IsPayed ? 1 : 0,
                PayStatusStr = i.PayStatusStr, PayGateTranID = i.Pays.LastOrDefault()?.PayGateTranID,
                PayDateSetStr = i.IsPayed ? Store.ToPersian(i.Pays.Last().DateSet.Value) : null, ResGroupTitle = i.Fac.ResGroupTitle,
                BankTitle = i.Fac.BankTitle, TableNum = i.Fac.TableNum, CusOffer = i.Fac.CusOffer
            }).ToList();
        }

        /// <summary>
        /// The items of invoice FacID when it is the customer's own; otherwise none.
        /// </summary>
        object FoodReqs(Customer customer)
        {
            if (customer == null)
                return NoCustomer;
            var invoice = FindInvoice(Number("FacID"));
            if (invoice == null || invoice.Fac.UserId != customer.Info.UserId)
                return new List<FoodHisReq>();
            return invoice.Items;
        }

        /// <summary>
        /// Every table; a used one with its last invoice.
        /// </summary>
        object WaiterGetTableUsage()
        {
            foreach (var table in store.Tables)
            {
                var invoice = table.IsUsed ? FindInvoice(table.LastFacReqID) : null;
                table.St = invoice?.Fac.St ?? 0;
                table.FullName = invoice?.Fac.UName;
                table.FAUserId = invoice?.Fac.UserId;
                table.ReqType = invoice?.Fac.ReqType ?? 0;
                table.DayOrderNum = invoice?.Fac.DayOrderNum.ToString();
                table.IsPayed = invoice?.IsPayed ?? false;
                table.PayStatusStr = invoice?.PayStatusStr;
                table.BankTitle = invoice?.Fac.BankTitle;
                table.PayPrice = (int)(invoice?.Fac.PayPrice ?? 0);
            }
            return store.Tables;
        }

        object EditTableIsUsed()
        {
            var table = store.Tables.Find(t => t.ID == Number("TableID"));
            if (table == null || !bool.TryParse(Field("IsUsed"), out bool isUsed))
                return Msg("Unknown table");
            table.IsUsed = isUsed;
            return OK;
        }

        /// <summary>
        /// Moves invoice FacID from table OldID to the free table NewID.
        /// </summary>
        object ChangeTableUsage()
        {
            var from = store.Tables.Find(t => t.ID == Number("OldID"));
            var to = store.Tables.Find(t => t.ID == Number("NewID"));
            var invoice = FindInvoice(Number("FacID"));
            if (from == null || to == null || invoice == null || invoice.TableID != from.ID)
                return Msg("Unknown table or invoice");
            if (to.IsUsed)
                return Msg("The table is in use");
            from.IsUsed = false;
            to.IsUsed = true;
            to.UsedFrom = DateTime.Now;
            to.LastFacReqID = invoice.Fac.ID;
            invoice.TableID = to.ID;
            invoice.Fac.TableNum = Field("TableNum") != "" ? Field("TableNum") : to.TableCode;
            return OK;
        }

        object EditToPrint()
        {
            var row = store.ToPrints.Find(p => p.ID == Number("ID") && p.FacID == Number("FacID"));
            if (row == null || !bool.TryParse(Field("IsPrint"), out bool isPrint))
                return Msg("Unknown print row");
            row.IsPrint = isPrint;
            row.PrintDate = DateTime.Now;
            return OK;
        }

        /// <summary>
        /// Marks a change slip printed, and so its invoice's change.
        /// </summary>
        object EditToPrintFree()
        {
            var row = store.ToPrintFrees.Find(p => p.ID == Number("ID"));
            if (row == null || !bool.TryParse(Field("IsPrint"), out bool isPrint))
                return Msg("Unknown print row");
            row.IsPrint = isPrint;
            row.PrintDate = DateTime.Now;
            var fac = FindInvoice(row.FacID).Fac;
            fac.IsUpdatePrint = isPrint;
            fac.UpdatePrintDate = row.PrintDate;
            return OK;
        }
    }
}
