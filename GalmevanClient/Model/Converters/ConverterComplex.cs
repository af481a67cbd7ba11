/*
 * Converts video complexes between the server model type and the client binding type. The
 * descriptive part goes through the info converter and the state part through the state converter.
 * The list conversion also clears the shared cache and refills it with the Id of each server
 * complex it converts, so the cache tracks only the most recent list.
 */
using GalmevanClient.BindingClass_s;
using GalmevanClient.Model.Interfaces;
using System.Collections.Generic;
using VideoComplexCl = BrideTix.ClientModel.VideoComplex;


namespace GalmevanClient.Model.Converters
{
    public class ConverterComplex : IConverterComplex
    {
        /// <summary>
        /// конвертер информации о комплексе
        /// </summary>
        private IConverterComplexInfo _converterComplexInfo;

        /// <summary>
        /// конвертер состояния комлпекса
        /// </summary>
        private IConverterState _converterState;


        /// <summary>
        /// кэш для комплксов
        /// </summary>
        private ICache _cache;

        public ConverterComplex(IConverterComplexInfo converterComplexInfo, IConverterState converterState, ICache cache)
        {
            _cache = cache;
            _converterComplexInfo = converterComplexInfo;
            _converterState = converterState;
        }

        public VideoComplex ConvertFromServer(VideoComplexCl complexInfo)
        {
            // The model id is read straight from the server info object, not from the converted
            // info.
            return new VideoComplex(_converterComplexInfo.ConvertFromServer(complexInfo.ComplexInfo), _converterState.ConvertFromServer(complexInfo.ComplexState), complexInfo.ComplexInfo.ModelId);
        }

        public List<VideoComplex> ConvertFromServerList(List<VideoComplexCl> complexInfos)
        {
            var list = new List<VideoComplex>(complexInfos.Capacity);
            // The cache is cleared before the loop, so if a conversion throws midway it holds only
            // the Ids of the items converted before the failure.
            _cache.Clear();           
            foreach (var item in complexInfos)
            {
                list.Add(ConvertFromServer(item));
                // An Id is added only after its complex has converted, e.g. for three items the
                // cache ends with their three Ids in list order.
                _cache.Add(item.ComplexInfo.Id);

            }
            return list;
        }

        public VideoComplexCl ConvertToServer(VideoComplex complexInfo)
        {
            // Only ComplexInfo and ComplexState are filled here, so any other member of the server
            // object keeps its default.
            return new VideoComplexCl
            {
                ComplexInfo = _converterComplexInfo.ConvertToServer(complexInfo.Info),
                ComplexState = _converterState.ConvertToServer(complexInfo.ComplexState)
            };
        }

    }
}
