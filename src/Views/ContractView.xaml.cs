using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Installer.ViewModels;
using NLog;
using Installer.Services;
using Ookii.Dialogs.Wpf;
using Installer.Model;

namespace Installer.Views
{
    /// <summary>
    /// Interaction logic for ContractView.xaml
    /// </summary>
    public partial class ContractView : UserControl
    {
        private static readonly ILogger logger = LoggerService.GetLogger<ContractView>();

        #region Event Handlers

        /// <summary>
        /// Handles both Checked and Unchecked, so the advance button always matches the checkbox.
        /// With no three-state setting the value is never null, and the fallback to true does not
        /// come into play.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            btnAvancar.IsEnabled = chkContractAccept.IsChecked ?? true;
        }

        private void btnVoltar_Click(object sender, RoutedEventArgs e)
        {
            ((ViewModel)DataContext).BackView();
        }

        /// <summary>
        /// Shows the loading panel and polls until the view model reports products or an error,
        /// then either advances or shows the error grid. Every click runs both checks, whether or
        /// not it had to wait. Being async void, an exception thrown here is not returned to any
        /// caller, so it surfaces on the UI thread.
        /// </summary>
        private async void btnAvancar_Click(object sender, RoutedEventArgs e)
        {
            // The cast assumes DataContext is a ViewModel. Any other type throws
            // InvalidCastException, and a null DataContext throws NullReferenceException when
            // ProdutosCliente is read.
            ViewModel vm = (ViewModel)DataContext;
            // Every click waits for the query's answer, at once when the products are already
            // there, and runs both checks below.
            {
                // The contract panel is hidden, not collapsed, so it keeps its layout space while
                // the loading panel and the error grid are drawn over it in the same cell.
                StackContract.Visibility = Visibility.Hidden;
                loading.Visibility = Visibility.Visible;
                // Polls once a second without blocking the UI thread, because await resumes on the
                // dispatcher. There is no timeout: if ProdutosCliente and ProdutosClienteGetError
                // both stay null, the loading panel stays visible and the loop never ends. Leaving
                // either condition out would make the loop ignore that outcome.
                while (vm.ProdutosCliente == null && vm.ProdutosClienteGetError == null)
                    await Task.Delay(1000);

                String errorFound = null;

                // The error is checked before the product list, so a reported error wins even when
                // ProdutosCliente was also set. The loop can exit with ProdutosCliente still null,
                // and this branch keeps the Exists call below from running on null.
                if (vm.ProdutosClienteGetError != null)
                    errorFound = "Ops, não consegui consultar os seus produtos licenciados.";

                // Checking errorFound first keeps Exists from running when the loop ended on an
                // error and ProdutosCliente may still be null. An empty list, or one where no item
                // has IsDefaultLine(), is treated as having no licensed product.
                if (errorFound == null &&
                    !vm.ProdutosCliente.Exists(v => v.IsDefaultLine()))
                    errorFound = "Ops, não consegui encontrar nenhum produto em sua licença.";

                // On either failure the contract panel stays hidden and the error grid takes its
                // place. Returning here skips NextView, so the step never advances without a
                // default-line product. The grid offers only the log, help and close buttons, with
                // no way back to the contract.
                if (!String.IsNullOrWhiteSpace(errorFound))
                {
                    loading.Visibility = Visibility.Hidden;
                    lblMessage.Content = errorFound;
                    gridProdutosGetError.Visibility = Visibility.Visible;
                    return;
                }
            }
            // Acceptance is logged only once the product checks pass, right before moving to the
            // next view, so a failed load writes no acceptance entry.
            logger.Info("O cliente aceitou os termos do contrato.");
            vm.NextView();
        }

        private void btnContract_Click(object sender, RoutedEventArgs e)
        {
            // Opens the contract PDF through the shell, so it uses whatever program is registered
            // for web links. A failure to start throws here and is not caught.
            System.Diagnostics.Process.Start("https://update-center.example/00-installer/contrato/contrato.pdf");
        }

        private void btnFechar_Click(object sender, RoutedEventArgs e)
        {
            // Close is left to the view model, which owns the wizard's lifetime.
            ((ViewModel)DataContext).Close();
        }

        private void btnAjuda_Click(object sender, RoutedEventArgs e)
        {
            // Opens the help chat in the default browser through the shell.
            System.Diagnostics.Process.Start("https://www.karoo.com.br/chat/#/entrada?conta=CHAT_ACCOUNT_ID&dptos%5B%5D=CHAT_DEPARTMENT_IDS");
        }

        private void btnLog_Click(object sender, RoutedEventArgs e)
        {
            // Opens Explorer at LoggerService.LOG_FILE_PATH so the customer can find the log after
            // an error.
            System.Diagnostics.Process.Start("explorer.exe", LoggerService.LOG_FILE_PATH);
        }

        #endregion

        public ContractView()
        {
            InitializeComponent();
            // The contract text is set here after InitializeComponent, because txtContrato does
            // not exist before that call. The verbatim string keeps its line breaks and
            // indentation, so it shows as written with the wrapping TextBlock inside a 300-pixel
            // scroll area.
            txtContrato.Text = @"
CONTRATADA: EMPRESA EXEMPLO TECNOLOGIA LTDA, estabelecida na Rua
Exemplo, 100 – Centro – Cidade Exemplo – UF – CEP: 00000-000 – CNPJ:
00.000.000/0000-00.

CONTRATANTE: Usuário que contratar a cessão temporária do direito de uso do software, de
acordo com a Nota Fiscal Emitida.
Ao aceitar este contrato a CONTRATANTE está aderindo aos termos e condições aqui
estipulados. Considera-se aceitação ao contrato: a instalação do software; uso dos serviços de
suporte/implantação/atualização de versões oferecidos pela CONTRATADA e, ainda,
pagamento de boleto bancário emitido pela CONTRATADA.


Cláusula Primeira: Do Objeto
    1.1 - Pelo presente contrato, compromete-se a CONTRATADA a fornecer à CONTRATANTE, nos
    termos deste instrumento e da nota fiscal emitida, o licenciamento temporário de uso
    (assinatura), de forma onerosa e não exclusiva, assim como a implantação do software, de
    acordo com as especificações da Nota Fiscal emitida.

    1.2 - Entende-se por CESSÃO TEMPORÁRIA DO DIREITO DE USO, o ato pelo qual a
    CONTRATADA, que detém os direitos autorais do software, concede à CONTRATANTE, o direito
    de usar/acessar a versão do software contratado, por tempo determinado, enquanto perdurar a
    vigência deste contrato. Neste sentido, a CONTRATANTE possui somente o direito de
    uso/acesso ao software contratado e não de propriedade, não podendo esta transferir a
    outrem, comercializar, doar, arrendar, alienar, sublicenciar e tampouco dar o objeto
    em garantia. A interrupção do pagamento do valor mensal ajustado suspenderá imediatamente
    o direito de uso/acesso do software contratado.


Cláusula Segunda: Do Preço
    2.1 - A CONTRATANTE compromete-se a realizar o pagamento do valor previamente ajustado,
    de acordo com a quantidade de conexões simultâneas contratadas, em conformidade com as
    Notas Fiscais emitidas.

    2.2 - A adição de conexões simultâneas solicitadas pela CONTRATANTE, em momento
    posterior à celebração do presente contrato, se dará mediante nova transação
    comercial celebrada junto a CONTRATADA. As licenças adicionais serão automaticamente
    incorporadas ao presente contrato, mantendo-se vigentes os termos e condições
    aqui previstos.


Cláusula Terceira: Da Forma de Pagamento
    3.1- O pagamento será realizado por meio de boleto bancário que a CONTRATADA enviará à
    CONTRATANTE por via eletrônica (e-mail), ao endereço de e-mail de cobrança indicado no
    cadastro da CONTRATANTE.

    3.2- No caso da CONTRATANTE não receber o boleto bancário até 03 (três) dias antes do dia
    do vencimento, deverá emitir a 2ª via no site da CONTRATADA ou informar à CONTRATADA
    para a sua emissão, sob pena de, em não o fazendo, sujeitar-se aos efeitos do atraso
    como adiante detalhado.

    3.3- Os valores de cessão temporária do direito de uso, licenciamento temporário de uso,
    assinatura e visitas técnicas serão reajustados a cada período de 12(doze) meses, contados da
    data do faturamento do pedido de vendas, de acordo com a variação do IGP-M ou por qualquer
    outro índice, a escolha da CONTRATADA, que venha a refletir a inflação vigente.

    3.3.1 - Com o fim de restabelecer a relação que as partes pactuaram inicialmente entre os
    encargos e a retribuição para a justa remuneração, objetivando a manutenção do equilíbrio
    econômico-financeiro inicial do contrato, na hipótese de sobrevirem circunstâncias
    supervenientes não previstas no ato da assinatura do contrato, sobretudo em caso de aumento
    de alíquota dos tributos incidentes sobre o serviço ora contratado ou da imposição de novos
    tributos relativos a ele, o valor acrescido será repassado de imediato ao preço do serviço,
    com o que concorda o CONTRATANTE.

    3.4- O atraso no pagamento dá à CONTRATADA o direito de suspender temporariamente,
    independente de qualquer notificação, a prestação de todos serviços contratados,
    como suporte, atualização, acesso ao software, visitas técnicas, implantação,
    integração, comunicação externa de dados, dentre outros, até que os débitos sejam
    regularizados, não isentando a CONTRATANTE do pagamento referente ao período suspenso.

Cláusula Quarta: Das Responsabilidades Gerais das Partes
    4.1- Compete à CONTRATANTE:

        I- Indicar profissionais que receberão os treinamentos e acompanharão a implantação, bem
        como os demais processos;

        II- Assinar as Fichas de Visitas apresentadas pelo profissional da CONTRATADA,
        indicando dia, hora e os serviços prestados;

        III- Manter em dia o pagamento dos serviços e produtos objeto do presente Contrato;

        IV- Fornecer à CONTRATADA as informações e o apoio que estiverem ao seu alcance para
        auxiliá-la na prestação dos Serviços;

        V- Permitir e facilitar o ingresso dos profissionais da CONTRATADA, devidamente
        identificados, nas instalações da CONTRATANTE, conforme as datas a ela
        informadas previamente;

        VI- Notificar a CONTRATADA, no caso de problemas com qualquer um dos profissionais
        ou no caso de verificação de alguma irregularidade na prestação dos Serviços;

        VII- Disponibilizar infraestrutura adequada ao funcionamento dos softwares.
        A CONTRATADA não recomenda o uso de computadores portáteis como servidores de
        dados, assim como a utilização de Rede de dados do tipo do Wi-fi, que podem causar
        instabilidade na comunicação de dados, bem como perda de performance significativa
        nos sistemas Contratados.

        VIII- Responsabilizar-se pelo procedimento de cópia (Backup) como forma de contingência a
        possíveis falhas de hardware, invasões, alterações acidentais e outros.

        IX- Responsabilizar-se pelo cadastramento de dados, pelas informações imputadas nos
        sistemas, configuração, operação e conferência de dados extraídos dos sistemas, de acordo
        com sua atividade, bem como pelas importações de dados, migração de dados de outros
        softwares e envio de informações aos órgãos fiscalizadores.

    4.2 - Compete à CONTRATADA
        I- Confeccionar as Fichas de Visitas, relatando os serviços prestados na CONTRATANTE.

        II- Prestar os serviços dentro dos padrões e procedimentos acordados no presente Contrato;

        III- Prestar os serviços utilizando-se de mão de obra especializada, treinada e capacitada;

        IV- Fornecer diretamente aos seus empregados as diretrizes dos trabalhos a serem
        executados, bem como fiscalizar a prestação dos SERVIÇOS;

        V- Manter a CONTRATANTE informada sobre qualquer dificuldade e/ou irregularidade que
        possa prejudicar a execução dos serviços, de modo a permitir ações imediatas para
        regularização da situação, quando aplicável;

        VI- Prestar à CONTRATANTE todos e quaisquer esclarecimentos e informações que julgar
        necessários para o acompanhamento da evolução dos produtos e serviços ora contratados.


Cláusula Quinta: Da Implantação
    5.1- A aquisição das licenças de uso dos softwares, não inclui nenhum direito relativo ao uso
    e/ou aquisição do banco de dados. É de responsabilidade da CONTRATANTE a aquisição,
    atualização, instalação e manutenção do banco de dados, com o número de licenças
    necessárias para a execução do CONTRATO, assim como a aquisição das licenças,
    atualização, instalação e manutenção necessárias do sistema operacional.

    5.2- Em casos de extensão do horário contratado para a implantação/visita técnica,
    ultrapassando a jornada de trabalho de 8h dia ou caso a prestação de serviços ocorra aos
    sábados ou feriados, mediante autorização expressa da CONTRATADA, poderá ser cobrado um
    adicional calculado sobre o valor da hora técnica.

    5.3- O cancelamento de visita técnica deverá ser comunicado a CONTRATADA com até 48
    (quarenta e oito) horas de antecedência da data da visita. A falta de aviso, no prazo
    estabelecido, dará a CONTRATADA o direito a cobrar pela visita.

    5.4- A CONTRATADA não se responsabiliza por danos decorrentes de mau uso dos softwares,
    ficando desde já estabelecido que é responsabilidade da CONTRATANTE a plena observância
    aos preceitos legais, recolhimentos tributários, sobretudo a conferência de dados imputados e
    extraídos dos softwares, bem como o envio de informações aos órgãos fiscalizadores. Neste
    sentido, CONTRATANTE assume a responsabilidade por eventuais multas, autuações e
    condenações, na esfera administrativa e/ou judicial, decorrentes de condutas que ocasionem o
    descumprimento de obrigações, principais ou acessórias, de natureza tributária, trabalhista,
    previdenciária, fundiária, cível, comercial, consumerista ou de qualquer outra natureza de
    sujeição passiva da CONTRATANTE, resultantes, inclusive, de mau uso ou uso indevido dos
    softwares contratados e seus respectivos recursos.

    5.5 - Caso a implantação/visita técnica seja realizada fora das cidades em que a CONTRATADA
    possua escritório ou mantenha Representante, ou que não tenha atendimento local dos
    softwares licenciados, as despesas de locomoção, deslocamentos, hospedagens e
    alimentação correrão por conta exclusiva do CONTRATANTE.


Cláusula Sexta: Do Licenciamento Temporário de Uso
    6.1- O licenciamento temporário de uso inclui atualização de versões via internet, acesso ao
    software, consultas via Chat, telefone, e-mail e acesso remoto quando autorizado pela
    CONTRATADA.

    6.2- A comunicação externa de dados entre os sistemas, feita através da internet, é parte
    integrante do serviço de licenciamento temporário de uso. Neste sentido, somente estará
    disponível para o CONTRATANTE que esteja em dia com o pagamento das mensalidades.

    6.3- Todo e qualquer serviço solicitado pela CONTRATANTE, que não estão expressamente
    previstos neste contrato, serão previamente analisados pela CONTRATADA e, sendo possível a
    execução, a CONTRATADA irá ajustar o preço e o prazo de execução a serem informados
    oportunamente. Caso sejam prestados serviços alheios à implantação, com autorização
    expressa da CONTRATADA, tais como suporte a hardware ou redes, cadastramento de dados a
    CONTRATADA reserva-se no direito de cobrar por eles.

    6.4- Os softwares contratados são produtos prontos, portanto não estão sujeitos a
    customizações solicitadas por usuários/contratantes. Todavia a CONTRATADA analisará a
    viabilidade das modificações solicitadas e, sendo possível executá-las, serão desenvolvidas,
    mediante aprovação de orçamento e cronograma apresentados pela CONTRATADA, ficando
    ressalvado o direito de propriedade da CONTRATADA sobre os sistemas, suas versões,
    releases e desenvolvimentos realizados.

    6.5- A CONTRATADA procederá às atualizações das versões dos sistemas, dentro da
    tecnologia utilizada e de acordo com os padrões necessários ao funcionamento dos
    mesmos, às quais a CONTRATANTE terá direito, mantendo em dia o pagamento do licenciamento
    temporário de uso.

    6.6- Todos os sistemas e suas versões são de propriedade da CONTRATADA, não podendo a
    CONTRATANTE dispor dos mesmos, sob quaisquer motivos.

    6.7- A CONTRATANTE compromete-se a utilizar os sistemas em suas instalações, indicadas no
    ato da celebração do contrato, observando a quantidade de conexões simultâneas contratadas
    para acesso ao(s) sistema(s), não estando autorizada a realizar qualquer tipo de cópia,
    modificação, engenharia reversa, reprodução, instalação em máquinas adicionais ou mesmo
    transmissão dos sistemas para outro usuário ou para outro endereço, sem autorização
    expressa da CONTRATADA, estando vedado, ainda, a sublocar ou arrendar os softwares
    contratados.

    6.8- Sendo solicitada pela CONTRATANTE visita técnica em endereço distinto ao informado no
    ato da celebração do contrato, a CONTRATADA poderá autorizar a visita, bem como efetuar a
    cobrança adicional de deslocamento, estadia e alimentação do profissional, caso entenda
    necessário.

    6.9- A CONTRATANTE compromete-se a utilizar o(s) sistema(s) contratado(s) em, ao menos,
    uma máquina com acesso à internet, que esteja conectada à rede, sob pena de ter o uso do
    software suspenso temporariamente, até o devido reestabelecimento do acesso à internet, de
    acordo com a política de uso estabelecida pela CONTRATADA.


Cláusula Sétima: Da Política de Privacidade
    7.1- A CONTRATADA irá coletar e armazenar as seguintes informações durante o uso do serviço
    pela contratante:

    7.1.1- Informações de dados cadastrais do CONTRATANTE, como nome, razão social, CNPJ,
    número de telefone, e-mail, dentre outros.

    7.1.2- Dados de acesso serão automaticamente registrados, contendo informações do
    dispositivo do software, como: o endereço de protocolo de internet (“IP”) do Dispositivo, nome
    da máquina, MAC Address, usuário logado, domínio da rede, registros de data e horário
    associados às transações, e outras interações com o Serviço.

    7.2- A CONTRATADA, por meio do recurso denominado Telemetria, irá monitorar e coletar as
    seguintes informações durante a vigência deste Contrato:

    7.2.1- Dados relativos ao uso pelos usuários dos softwares contratados, incluindo e não se
    limitando ao uso de recursos; relatórios; módulos; bem como a frequência de acessos aos
    softwares e seus recursos.

    7.2.2- O monitoramento destes dados visa o aprimoramento dos softwares contratados,
    razão pela qual não há acesso, pela CONTRATADA, as informações contidas no banco de
    dados, neste sentido, a CONTRATADA terá acesso apenas a forma de operação e seus
    respectivos recursos.


Cláusula Oitava: Das Garantias
    8.1 - A CONTRATADA garante ser a única e exclusiva proprietária dos direitos autorais relativos
    aos softwares contratados, além de possuir a competência profissional necessária para a
    execução dos serviços objeto do presente Contrato, respondendo pela qualidade técnica dos
    mesmos, desde que não sofram modificações, acidentes, abusos ou utilizações inadequadas
    ou que o mau funcionamento não seja decorrente de problemas de hardware ou rede da
    CONTRATANTE.

    8.2- As versões seguintes do sistema terão prazo de validade técnica, delimitando o período
    em que a CONTRATANTE poderá proceder a qualquer reclamação sobre as mesmas. Este prazo
    estará expresso na tela inicial e refere-se às implementações realizadas em cada versão.

    8.3- A CONTRATADA não se responsabiliza por danos decorrentes de mau uso, por
    comprovada culpa da CONTRATANTE, ficando desde já estabelecido que é de
    responsabilidade da CONTRATANTE a conferência de dados extraídos dos sistemas.


Cláusula Nona: Da Confidencialidade
    9.1- Ambas as partes, através de seus administradores, prepostos, empregados e
    subcontratados (quando previamente autorizados), guardarão absoluto e completo sigilo sobre
    todas as informações fornecidas pela outra parte, independente da forma por meio do qual
    sejam divulgadas, seus termos e condições e a execução do objeto contratual.

    9.2- As obrigações constantes na cláusula acima não serão aplicadas às informações: de
    domínio público; comprovadamente em poder da CONTRATADA, antes de sua divulgação ou
    acesso, como resultado de sua própria pesquisa ou desenvolvimento pessoal; legítima e
    legalmente recebidas de terceiros que não tenham descumprido qualquer contrato ou acordo;
    reveladas em razão de uma ordem, administrativa ou judicial, válida, somente até a
    extensão de tais ordens.

Cláusula Décima: Da Vigência e da Rescisão do Contrato
    10.1- Este contrato terá vigência por tempo indeterminado e entrará em vigor na data do
    faturamento da transação comercial. Caso uma das partes queira rescindi-lo, deverá
    comunicar-se por escrito com a outra parte, dentro do prazo mínimo de 60 (sessenta dias), que
    corresponde ao aviso prévio de rescisão do contrato. Os débitos anteriores ao pedido de
    rescisão deverão ser quitados.

    10.1.2- A rescisão do contrato celebrado desobrigará a CONTRATADA a continuidade da
    prestação dos serviços ora contratados. Nesta acepção, os CONTRATANTES do licenciamento
    temporário de uso deverão promover a desinstalação do sistema outrora licenciado
    temporariamente pela CONTRATADA, portanto, o eventual uso do sistema será INDEVIDO.

    10.2- O presente contrato poderá ser rescindido sem aviso prévio, pelas partes, nos seguintes
    casos:

        I- Por motivo de caso fortuito e/ou força maior, devidamente comprovados;

        II- Decretação de falência, término das atividades, pedido de recuperação judicial ou extrajudicial
        ou declaração de insolvência de qualquer das Partes contratantes;

        III – Atraso no pagamento por parte da CONTRATANTE por período superior a 90 (noventa) dias,
        sem prejuízo de todas as cobranças pelos serviços prestados.

    10.3- A alteração no quadro societário da CONTRATANTE, por qualquer motivo, não isentará os
    novos representes legais do cumprimento das determinações estabelecidas no presente no
    decorrer de sua vigência.

    10.4 – Caso a CONTRATANTE rescinda o presente contrato, a reativação dos serviços ora
    contratados estará condicionada a celebração de um novo contrato junto a CONTRATADA,
    situação pela qual deverá ser observada a política comercial adotada pela CONTRATADA a
    época da solicitação.


Cláusula Décima Primeira: Das Disposições Gerais
    11.1 - Fica ressalvado, entretanto, o direito da CONTRATADA de mencionar a CONTRATANTE e
    sua logomarca em propostas ou outros materiais de divulgação, como sendo um cliente da
    CONTRATADA, podendo ainda descrever, de maneira genérica, nesses documentos, os
    serviços objeto do presente.

    11.2 - A CONTRATANTE declara expressamente que tem pleno conhecimento de todas as
    características, abrangência e limitações dos softwares e após ampla avaliação julgou por
    seus próprios critérios que o mesmo está de acordo com suas necessidades.

    11.3- O não exercício de qualquer direito previsto no presente Contrato, não importará em
    renúncia, novação ou alteração contratual.

    11.4 - O presente contrato não transfere entre as partes quaisquer direitos de propriedade
    industrial e intelectual sobre suas criações, programas de computador, marcas, invenções,
    modelos de utilidade, e outros, que eventualmente as partes tomem conhecimento em razão
    deste instrumento.


Cláusula Décima Segunda: Do ​Foro
    12.1- As partes contratantes elegem o foro da comarca central de Rio de Janeiro - RJ, com
    renúncia a qualquer outro, para dirimir qualquer questão pertinente a este contrato.

Este contrato está registrado no Cartório do Registro de Títulos e Documentos do município de
Cidade Exemplo-UF-1º Ofício.";

        }

    }
}
