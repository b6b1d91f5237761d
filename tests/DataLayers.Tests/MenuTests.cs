/*
 * Reads the seeded menu, branches, post areas, content and delivery staff, and checks counts,
 * filters and order. Nothing is written here, but orders from other tests change sale counts. So
 * the food check compares RemCap with CaForDay minus SaleCount, which still holds after those
 * orders, rather than with fixed numbers.
 */
using System.Linq;
using Xunit;

namespace DataLayers.Tests
{
    /// <summary>
    /// Menu, content and delivery staff reads of the seeded data.
    /// </summary>
    [Collection("StandIn")]
    public class MenuTests
    {
        [Fact]
        public void Menu_GroupsFoodsBranchesAndPostAreas()
        {
            var foods = new FoodRepository();
            Assert.Equal(3, foods.GetAllFoodGroup().Count);
            // A branch ID keeps only that branch's groups; an unknown ID such as 9 gives an empty
            // list, not an error.
            var central = foods.GetAllFoodGroup("1");
            Assert.Equal(new[] { "Kebabs", "Drinks" }, central.Select(g => g.Title));
            Assert.All(central, g => Assert.Equal("Central", g.ResGroup));
            Assert.Empty(foods.GetAllFoodGroup("9"));

            Assert.Equal(new[] { "Koobideh", "Joojeh", "Barg" }, foods.GetFood(1, 1).Select(f => f.Title));
            // Changing the second argument from 1 to 2 leaves no foods.
            Assert.Empty(foods.GetFood(1, 2));
            var all = foods.GetAllFood();
            Assert.Equal(5, all.Count);
            Assert.All(all, f => Assert.Equal(f.CaForDay - f.SaleCount, f.RemCap));
            // Offer foods have no asserted order, so they are sorted before comparing.
            Assert.Equal(new[] { 2, 5 }, foods.GetAllOfferFood().Select(f => f.ID).OrderBy(i => i));
            Assert.Equal(new[] { 2, 4 }, foods.GetAllNewFood(1).Select(f => f.ID));
            Assert.Equal(new[] { 1, 2, 3 }, foods.GetAllGroupFood(2).Select(f => f.ID));

            Assert.Equal(new[] { "Central", "West" }, new ResGroupRepository().GetAll().Select(r => r.Title));
            Assert.Equal(new[] { "Downtown", "University", "Airport Road" }, new PostAreaRepository().GetPostArea().Select(p => p.Title));
        }

        [Fact]
        public void Content_EachSortedByInd()
        {
            var blog = new AppBlogRepository();
            Assert.Equal(2, blog.GetAppBlog().Count);
            Assert.Equal("New branch", Assert.Single(blog.GetAppSingleBlog(2)).Title);
            // Chefs come back as 2 then 1, so the order follows Ind rather than ID; the gallery's
            // 2, 3, 1 shows the same.
            Assert.Equal(new[] { 2, 1 }, new AppChefRepository().GetAppChef().Select(c => c.ID));
            Assert.Equal(new[] { "Catering", "Delivery" }, new AppServiceRepository().GetAppService().Select(s => s.Title));
            Assert.Equal(new[] { "Lunch", "Dinner" }, new AppServiceTimeRepository().GetAppServiceTime().Select(s => s.Title));
            var gallery = new GallaryPicRepository();
            Assert.Equal(new[] { "Dishes", "Dining hall" }, gallery.GetGallaryGroup().Select(g => g.Title));
            Assert.Equal(new[] { 2, 3, 1 }, gallery.GetAllGallaryPic().Select(g => g.ID));
            Assert.Equal(new[] { "Free delivery", "Spring menu" }, new SlideShowRepository().GetSlideShow().Select(s => s.Title));
            Assert.StartsWith("Terms", new EditorRepository().GetEditor("2").Text);
            Assert.Equal(new[] { "MinVersion", "SupportTell" }, new AppConfigRepository().GetAll(Customers.AppId).Select(c => c.KeyTitle));
            // An unknown app ID gives an empty config list rather than an error.
            Assert.Empty(new AppConfigRepository().GetAll("unknown-app"));
        }

        [Fact]
        public void Delivery_ActiveStaffOfAGroup_AndAGroupWithoutStaffGivesAnEmptyList()
        {
            var deliveries = new DeliveryRepository();
            Assert.Equal("Reza Moradi", Assert.Single(deliveries.GetDelivery("1")).Name);
            // A group without active staff gives an empty list.
            Assert.Empty(deliveries.GetDelivery("3"));
        }
    }
}
