// The short host: it does the VelraTro.Security platform's part for the SophGo plug-in and no more.
using VelraTro;
using VelraTro.CAP;
using VelraTro.Security;
using VelraTro.Security.Hardware.SophGo;
using VelraTro.Security.Hardware.SophGo.Abstractions;
using VelraTro.Security.Hardware.SophGo.Request;

// Builds a small web host that registers SignalR, an in-memory IAIHandle, a CAP publisher and the
// SophGo services, then exposes a device hub and two POST endpoints. App's static environment and
// services are set from the built app before any route is mapped. One endpoint forwards raw body
// bytes to the bus, and the other turns JSON into an MQTT command.
var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSignalR();
builder.Services.AddSingleton<IAIHandle, MemoryAIHandle>();
builder.Services.AddSingleton<ICapPublisher, CapPublisher>();
builder.Services.AddSophGo(builder.Configuration);

var app = builder.Build();
App.WebHostEnvironment = app.Environment;
App.HostEnvironment = app.Environment;
App.Services = app.Services;

app.MapHub<DeviceHub>("/hubs/device");

// 总线消息: 设备帧 Event\0base64(json)
app.MapPost("/cap/{name}", async (string name, HttpRequest request, ICapPublisher publisher) =>
{
    // The whole body is buffered so the publisher gets one byte array, and it stops if the client
    // disconnects.
    using var body = new MemoryStream();
    await request.Body.CopyToAsync(body);
    await publisher.PublishAsync(name, body.ToArray(), request.HttpContext.RequestAborted);
    return Results.Accepted();
});

// 控制指令: JSON 读作同名的请求类，发往 /{BoardId}/edge_app_controller
app.MapPost("/command/{name}", async (string name, HttpRequest request, IContentSerializer serializer, IMQTTClient client) =>
{
    // The route name must match a class in BaseMqttSetRequest's namespace and assembly, so
    // /command/X looks up "{that namespace}.X".
    var type = typeof(BaseMqttSetRequest).Assembly.GetType($"{typeof(BaseMqttSetRequest).Namespace}.{name}");
    // IsSubclassOf is false for BaseMqttSetRequest itself, so naming the base class also returns
    // 404.
    if (type == null || !type.IsSubclassOf(typeof(BaseMqttSetRequest)))
        return Results.NotFound();

    using var reader = new StreamReader(request.Body);
    var command = (BaseMqttSetRequest)serializer.Deserialize(await reader.ReadToEndAsync(), type);
    // The topic comes from the deserialized command, and a false result from the MQTT publish
    // becomes a 502.
    return await client.PublishAsync(command.Topic, command) ? Results.Ok(command.Topic) : Results.StatusCode(502);
});

app.Run();
