/*
 * AutoMapper profile, picked up by AddAutoMapper in Startup, that maps device and training
 * entities to response DTOs and the upload DTOs to entities. Every map relies on matching member
 * names, with no custom member rules.
 */
using AutoMapper;
using VOL.Entity.DomainModels.DalbeNor;
using AlneLio.Api.SmartSportsEntitys;
using AlneLio.Commons.Dto.Open;

namespace AlneLio.Api.Mapping
{
    public class SmartSportsProfile : Profile
    {
        public SmartSportsProfile()
        {
            CreateMap<XW_Device, DeviceInfoDto>();
            CreateMap<AddTrainDto, XW_SportsTestData>();
            CreateMap<AddTrainStudentDto, XW_TrainStudents>();
            CreateMap<XW_SportsTestData, TrainDto>();
            CreateMap<XW_TrainStudents, TrainStudentDto>();
        }
    }
}
