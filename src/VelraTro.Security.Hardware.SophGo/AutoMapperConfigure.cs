/*
 * Defines the AutoMapper map that turns an alarm upload request into an AIListItem. Each
 * destination member comes either straight from a request property or from an ObjectExtensions
 * helper that works out the AI type, the image hash or the pixel label box. The image fields read
 * the local paths that SaveImageAsync fills in.
 */
using AutoMapper;
using VelraTro.AutoMapper;
using VelraTro.Security.Hardware.SophGo.Request;
using VelraTro.Security.Model;
using System.Diagnostics.CodeAnalysis;

namespace VelraTro.Security.Hardware.SophGo;

[ExcludeFromCodeCoverage]
class AutoMapperConfigure : AutoMapperConfiguration
{
    public override void Configure()
    {
        base.CreateMap<AlarmUploadRequest, AIListItem>()
            .ForMember(d => d.Channel, opt => opt.MapFrom(s => s.BoardId))
            .ForMember(d => d.Type, opt => opt.MapFrom(s => s.GetAIType()))
            .ForMember(d => d.ImageUrl, opt => opt.MapFrom(s => !s.LocalLabeledPath.HasVal() ? s.LocalRawPath : s.LocalLabeledPath))
            .ForMember(d => d.ImageMD5, opt => opt.MapFrom(s => s.GetImageMd5()))
            .ForMember(d => d.ImageWidth, opt => opt.MapFrom(s => s.Media.MediaWidth))
            .ForMember(d => d.ImageHeight, opt => opt.MapFrom(s => s.Media.MediaHeight))
            .ForMember(d => d.PositionX, opt => opt.MapFrom(s => s.GetLabelPositionX()))
            .ForMember(d => d.PositionY, opt => opt.MapFrom(s => s.GetLabelPositionY()))
            .ForMember(d => d.Width, opt => opt.MapFrom(s => s.GetLabelWidth()))
            .ForMember(d => d.Height, opt => opt.MapFrom(s => s.GetLabelHeight()))
            .ForMember(d => d.Message, opt => opt.MapFrom(s => s.Summary))
            .ForMember(d => d.Time, opt => opt.MapFrom(s => s.Time));
    }
}
