/*
 * Starts the Blazor Server app: registers services, then maps Razor Pages, the Blazor hub and a
 * _Host fallback for every other route.
 */
using WF_WebAdmin.Model;
using WF_WebAdmin.Service;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddRazorPages();
builder.Services.AddServerSideBlazor();
builder.Services.AddHttpClient();
builder.Services.AddScoped<UserLogin>();
// Components that ask for IQuoteService receive QuoteServiceLocal.
builder.Services.AddScoped<IQuoteService, QuoteServiceLocal>();

var app = builder.Build();

// The /Error page is used only outside Development.
if (!app.Environment.IsDevelopment())
{
    app.UseExceptionHandler("/Error");
}

app.UseStaticFiles();
app.UseRouting();

app.MapRazorPages();
app.MapBlazorHub();
app.MapFallbackToPage("/_Host");

app.Run();
