// A stand-in for the restaurant's web service: the menu and the delivery staff.
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayers;

namespace WebService
{
    public partial class Operations
    {
        /// <summary>
        /// The foods that match, in menu order, with what today's invoices sold and what remains.
        /// </summary>
        List<Food> Menu(Func<Food, bool> match)
        {
            var foods = store.Foods.Where(match).OrderBy(f => f.Ind).ToList();
            foreach (var food in foods)
            {
                food.SaleCount = SoldToday(food.ID);
                food.RemCap = food.CaForDay - food.SaleCount;
            }
            return foods;
        }

        int SoldToday(int foodId)
        {
            return store.Invoices.Where(i => i.Fac.DateSet.Date == DateTime.Today)
                .SelectMany(i => i.Items).Where(item => item.FID == foodId).Sum(item => item.RCount);
        }

        object WinGetDelivery()
        {
            var deliveries = store.Deliveries.Where(d => d.GID == Number("GID") && d.IsActive).ToList();
            if (deliveries.Count == 0)
                return Msg("No delivery staff in this group");
            return deliveries;
        }
    }
}
